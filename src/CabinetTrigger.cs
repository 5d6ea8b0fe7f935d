/*
 * Calls Action on the parent's Cabinet when a Player-tagged collider enters this trigger.
 */
using System;
using UnityEngine;

public class CabinetTrigger:MonoBehaviour
{

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player"))
        {

            transform.parent.GetComponent<Cabinet>().Action();
        }
    }

}
