using UnityEngine;

public class Cabinet : ObstacleBase {

}
