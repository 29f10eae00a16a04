/*
 * A collider tagged target entering sets bolehhadap and re-enables the NavMeshAgent on the object
 * named player.
 */
using UnityEngine;
using UnityEngine.AI;

public class coliderdetect : MonoBehaviour
{
    public string target;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == target)
        {
            MainScript.bolehhadap = true;
            GameObject.Find("player").GetComponent<NavMeshAgent>().enabled = true;
        }
    }
}
