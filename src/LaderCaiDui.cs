using UnityEngine;

/// <summary>
/// Adds nothing beyond ObstacleBase; its Start and Update are empty.
/// </summary>
public class LaderCaiDui : ObstacleBase
{
    // Use this for initialization

    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }
}
