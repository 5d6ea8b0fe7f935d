using UnityEngine;

public class TollStation : ObstacleBase {

}
