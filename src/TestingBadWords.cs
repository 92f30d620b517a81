using UnityEngine;

public class TestingBadWords : MonoBehaviour
{
    public Steam_TheAchiever steam;

    // Start is called before the first frame update
    void Start()
    {
        // Logs once on start, showing the component is in the scene.
        BatchedLogger.Log("TestingBadWords");
    }

    void NotUpdate()
    {
    }
}
