using UnityEngine;

public class RefreshAni : MonoBehaviour
{
    public Transform TargetIocn;

    // Update is called once per frame
    void Update()
    {
        // Turns 2 degrees per frame about Z, so speed follows frame rate.
        TargetIocn.Rotate(new Vector3(0, 0, 2));
    }

    void Start()
    {
        
    }
}
