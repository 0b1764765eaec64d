/*
 * Moves an animal between waypoints with a random pause, and turns it into a pickup when it is
 * damaged. Move waits, heads for the next waypoint and sets Trigger. Reaching a Destination-tagged
 * trigger clears Trigger and starts the next Move, so one wait runs per leg. ReceiveDamage stops
 * all of this once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Goat : MonoBehaviour
{
    public GameObject[] Locations;
    public int CurrentLocation;

    Animator ani;

    NavMeshAgent agent;

    bool Dead;

    bool Trigger;

    void Start()
    {
        StartCoroutine(Move());
        agent = GetComponent<NavMeshAgent>();
        ani = GetComponent<Animator>();
    }

    IEnumerator Move()
    {
        if (CurrentLocation >= Locations.Length)
            CurrentLocation = 0;

        // Integer Random.Range excludes its maximum, so the pause is 5 to 12 seconds.
        yield return new WaitForSeconds(Random.Range(5, 13)); 


        ani.SetBool("Move", true);
        transform.LookAt(Locations[CurrentLocation].transform.position);
        agent.SetDestination(Locations[CurrentLocation].transform.position);
        CurrentLocation++;
        Trigger = true;
    }

    public void ReceiveDamage()
    {
        if (!Dead)
        {
            Dead = true;
            StopAllCoroutines();
            agent.Stop();
            ani.SetBool("Dead", true);
            Destroy(agent);
            gameObject.AddComponent(typeof(ObjectPickup));
        }
    }

    void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.CompareTag("Destination") && Trigger && !Dead)
        {
            Trigger = false;
            ani.SetBool("Move", false);
            StartCoroutine(Move());
        }
    }
}
