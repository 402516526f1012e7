using UnityEngine;

public class StandSpawner : MonoBehaviour
{
    public GameObject standPrefab;
    public Rotator rotator;
    // The stand the player must reach.
    public GameObject nextStand;
    GameObject currentStand;

    void Start()
    {
        currentStand = Instantiate(standPrefab);
        currentStand.GetComponent<Stand>().MoveToStart();
        nextStand = Spawn();
    }

    public void MoveStands()
    {
        currentStand.GetComponent<Stand>().MoveToDestroy();
        nextStand.GetComponent<Stand>().MoveToStart();
        currentStand = nextStand;
        nextStand = Spawn();
    }

    GameObject Spawn()
    {
        // A random width at a random gap right of the rotator, wholly inside the screen, so a stick
        // grown long enough always reaches it.
        GameObject stand = Instantiate(standPrefab);
        float width = Random.Range(0.4f, 1.2f);
        float halfSize = stand.GetComponent<BoxCollider2D>().size.x * width / 2;
        float screenRight = Camera.main.orthographicSize * Camera.main.aspect;
        float x = Random.Range(rotator.transform.position.x + 0.4f + halfSize, screenRight - halfSize);

        stand.transform.localScale = new Vector3(width, stand.transform.localScale.y, stand.transform.localScale.z);
        stand.transform.position = new Vector3(x, stand.transform.position.y, stand.transform.position.z);
        return stand;
    }
}
