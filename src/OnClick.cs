/*
 * Turns a press and release on this object into growing and stopping the stick. A press is
 * accepted only while the game is not over and growing is allowed; it starts the grow sound and
 * stick.ToScale. A later release under the same conditions stops the sound and calls
 * stick.StopScale.
 */
using UnityEngine;

public class OnClick : MonoBehaviour
{
    public StickController stick;
    public Rotator rotator;
    public GameObject[] charcter;
    PlayerController player;

    Transform nextStand;
    bool isClicked;

    void Start()
    {
        // The stored "char" value is 1-based, so a value of 2 picks charcter[1].
        player = charcter[PlayerPrefs.GetInt("char")-1].GetComponent<PlayerController>();
    }

    void Update()
    {

    }

    void OnMouseDown() // 마우스 버튼이 게임 오브젝트 위에서 내려왔을 때 { ... } 안 코드 실행
    {
        print("1");
        if (!GameManager.GetInstance().isGameOver && GameManager.GetInstance().isGrowable && isClicked == false) 
        {
            print("11");
            // Latching isClicked ignores extra presses until a release clears it, so each growth
            // gets exactly one stop.
            isClicked = true;
            SoundManager.GetInstance().MakeGrowSound();
            stick.ToScale();
        }
    }

    void OnMouseUp() // 마우스 버튼이 게임 오브젝트 위에서 올라왔을 때 { ... } 안 코드 실행
    {
        if (!GameManager.GetInstance().isGameOver && GameManager.GetInstance().isGrowable)
        {
            print("2");
            if (isClicked == true)
            {
                isClicked = false;
                SoundManager.GetInstance().StopGrowSound();
                stick.StopScale();
            }
        }
    }
}
