using UnityEngine;

public class DingBan : ObstacleBase {

}
