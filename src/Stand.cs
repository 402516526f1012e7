/*
 * Positions a single stand along x, using screenWidth as the full visible width. Reset places it a
 * screen width to the left. MoveToStart slides it until its right edge meets the Rotator, or to
 * the left screen edge if no Rotator is found. MoveToDestroy and MoveDistance shift it left,
 * destroying it once it is past -screenWidth.
 */
using UnityEngine;
using DG.Tweening;

public class Stand : MonoBehaviour
{
    float screenWidth;

    void Start()
    {
        // For example, an orthographic size of 5 and an aspect of 0.5625 give a screenWidth of
        // 5.625.
        screenWidth = 2 * Camera.main.aspect * Camera.main.orthographicSize;
    }

    public void Reset()
    {
        // x 는 화면 넓이만큼 멀리 (왼쪽으로), y 는 그대로, z 도 그대로
        float x = -screenWidth + (GetComponent<BoxCollider2D>().size.x * transform.localScale.x) / 2;
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }

    public void MoveToStart()
    {
        float x = -screenWidth / 2 + (GetComponent<BoxCollider2D>().size.x * transform.localScale.x) / 2;
        GameObject rotator = GameObject.Find("Rotator");
        if(rotator!=null)
        {
            // Subtracting half the scaled width puts the stand's right edge exactly at the
            // rotator's x.
            x = rotator.transform.position.x-GetComponent<BoxCollider2D>().size.x * transform.localScale.x / 2;
        }
        transform.DOMoveX(x, 0.5f);
    }

    public void MoveToDestroy()
    {
        transform.DOMoveX(-screenWidth, 0.5f).OnComplete(OnDestroy);
    }

    public void MoveDistance(float distance)
    {
        transform.DOMoveX(transform.position.x - distance, 0.5f).OnComplete(CheckDestroy);
    }

    void OnDestroy()
    {
        Destroy(gameObject);
    }

    void CheckDestroy()
    {
        // Stands that end a move at -screenWidth or beyond this point are removed.
        if (transform.position.x < -screenWidth)
        {
            Destroy(gameObject);
        }
    }
}
