/*
 * Forwards Player-tagged trigger entries to the DingBan component on this object's parent.
 */
using System;
using UnityEngine;

public class DingBanTrigger:MonoBehaviour
{

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player"))
        {
            transform.parent.GetComponent<DingBan>().Action();
        }
    }

}
