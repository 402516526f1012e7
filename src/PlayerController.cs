/*
 * Moves the character across the stick and decides whether it survives. After the stick lands, Go
 * tweens the player right by the stick length plus goOffset, and on completion AliveCheck tests
 * the final x against the next stand's edges. A hit scores, resets player, stick and rotator,
 * shifts the stands and re-enables growing. A miss drops the rotator and player and ends in
 * GameOver, which shows the game-over UI and an interstitial ad on every second loss.
 */
using DG.Tweening;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public Rotator rotator;
    public StickController stick;
    public StandSpawner standSpawner;
    public GameUI gameUI;

    Vector3 originalPos;
    Animator animator;

    float goOffset = 0.3f;

    void Start()
    {
        // Starts the player goOffset (0.3) left of the rotator, before goOffset is re-measured
        // below.
        transform.position = new Vector3(rotator.transform.position.x - goOffset, transform.position.y, transform.position.z);

        // From here on, goOffset is the horizontal gap between the player and the stick, which Go
        // adds to the walk.
        goOffset = Mathf.Abs(stick.transform.position.x - transform.position.x);
        originalPos = transform.position;
        animator = GetComponent<Animator>();
        GameManager.GetInstance().isGrowable = true;
    }

    public void Go()
    {
        animator.SetBool("go", true);
        // stick이 움직일 거리 = scale 값 * stick의 length
        float stickLength = stick.GetComponent<BoxCollider2D>().size.y * stick.transform.localScale.y;

        // stick이 움직일 거리 = 캐릭터의 앞발 + stick 길이
        float finalPos = transform.position.x + stickLength + goOffset;
        // For example, a collider height of 1 and localScale.y of 2.5 give a stickLength of 2.5.
        // At x = -3 with goOffset 0.3, the player walks to -0.2.
        transform.DOMoveX(finalPos, 1f).OnComplete(AliveCheck);
    }

    void Fall()
    {
        SoundManager.GetInstance().MakeFallSound();

        // Drops by the camera's half-height, which takes the player below its start.
        float finalPos = transform.position.y - Camera.main.orthographicSize;
        transform.DOMoveY(finalPos, 0.5f).OnComplete(GameOver);
    }

    void GameOver()
    {
        SoundManager.GetInstance().MakeDeadSound();
        gameUI.GameOver();

        // adCounter alternates between 1 and 2 on each loss, so the ad shows on every second loss.
        // Requesting right after showing loads the next ad.
        if(GameManager.GetInstance().adCounter==1){
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        FindObjectOfType<GoogleMobileAdsDemoScript>().RequestInterstitial();
        GameManager.GetInstance().adCounter = 2;
        }
        else
        GameManager.GetInstance().adCounter = 1;
    }

    void Reset()
    {
        transform.DOMove(originalPos, 0.5f);
    }

    public void ResetAtOnce()
    {
        // Uses a zero duration, so the player snaps back instead of tweening over 0.5 s as Reset
        // does.
        transform.DOMove(originalPos, 0); 
    }

    void AliveCheck()
    {
        animator.SetBool("go", false);
        Vector2 size;
        float left, right;

        // 발판의 영역을 구한다.
        GameObject stand = standSpawner.nextStand;
        size = stand.GetComponent<BoxCollider2D>().size;
        size *= stand.transform.localScale.x;                               // 발판의 x 축 크기에 스케일 비율의 x 축값을 곱해서 원래 크기를 구함.

        // A stand at x = 2 with a scaled width of 1 gives left 1.5 and right 2.5. Because the
        // comparisons are strict, landing exactly on 1.5 or 2.5 counts as a miss.
        left = stand.transform.position.x - size.x / 2;
        right = stand.transform.position.x + size.x / 2;

        // 플레이어 영역 구하기
        if (transform.position.x > left)
        {
            if (transform.position.x < right)
            {
                SoundManager.GetInstance().MakeScoreSound();
                GameManager.GetInstance().Score();
                Reset();
                stick.Reset();
                rotator.Reset();
                standSpawner.MoveStands();
                // Growing is re-enabled only after the score and all resets have been issued.
                GameManager.GetInstance().isGrowable = true;
            }
            else
            {             
                // Overshooting past the right edge and falling short of the left edge both run the
                // same death sequence.
                GameManager.GetInstance().GameOver();
                rotator.Fall();
                Fall();
            }
        }
        else
        {
            GameManager.GetInstance().GameOver();
            rotator.Fall();
            Fall();
        }
    }
}
