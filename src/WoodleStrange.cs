using UnityEngine;

public class WoodleStrange : ObstacleBase {

}
