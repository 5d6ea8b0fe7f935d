/*
 * Applies MustKillEffect with the player's curMustkill to Item-tagged colliders entering this
 * trigger, but only while IsMustKilling is set.
 */
using UnityEngine;

public class MustKillCheck:MonoBehaviour
{
    

    void OnTriggerEnter(Collider col) {
        if (!PlayerController.Instance.IsMustKilling) {
            return;
        }
        if (col.CompareTag ("Item")) {
            var item = col.GetComponent<ItemBase>();
            item.MustKillEffect(PlayerController.Instance.curMustkill);
        }
    }

}
