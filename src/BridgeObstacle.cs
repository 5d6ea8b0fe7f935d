/*
 * Declares an obstacle type that keeps all of ObstacleBase's inherited behavior unchanged.
 */
using UnityEngine;

public class BridgeObstacle : ObstacleBase {

}
