using UnityEngine;

public class StickController : MonoBehaviour
{
    public Rotator rotator;
    public bool isScaling;
    Vector3 originalPos;

    float length;

    void Start()
    {
        isScaling = false;
        originalPos = transform.position;
        length = GetComponent<BoxCollider2D>().size.y;      // y 축 값 몇인지 확인
        Reset();
    }

    void Update()
    {
        if (isScaling)
        {
            Scale();
        }
    }

    public void Reset()
    {
        // A y scale of 0 hides the stick until the next press.
        transform.localScale = new Vector3(1, 0, 1);
    }

    public void ToScale()
    {
        isScaling = true;
        // Undoes the previous -90 drop so the new stick grows upright.
        rotator.transform.eulerAngles = Vector3.zero;            // Vector3의 zero는 (0,0,0)으로 초기화하는 값이다. 
        Reset();
    }

    public void StopScale()
    {
        isScaling = false;
        GameManager.GetInstance().isGrowable = false;
        rotator.Rotate();
    }

    void Scale()
    {
        // Grows 0.6 collider lengths per second. With length 1, that is 0.6 units per second.
        transform.localScale += Vector3.up * 0.6f * Time.deltaTime;

        // scale이 변경되었을 때 Stick의 축을 유지, 원래의 Stick 크기에 y 축 스케일을 곱해준다.
        transform.localPosition = Vector3.up * length / 2 * transform.localScale.y;
    }
}
