/*
 * Moves a passenger along the destinationPoints route with a NavMeshAgent, playing walk or idle
 * animations and reacting to trigger objects by their names. dest_index is the shared cursor:
 * Destination_1, PickUp_1 and Drop_1 each advance it and re-arm the colliders. PickUp_1 hides the
 * mesh, UpdateDestPostion or DropPoint_1 shows it again and targets the current point, and
 * Destination_2 reports a drop to GameController1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;

public class PassengerController : MonoBehaviour {
    private Animator anim;
    private NavMeshAgent agent;
    private SkinnedMeshRenderer ref_mesh;
    public GameObject[] destinationPoints;
    private int dest_index;

    private PlayerControllereHandler ref_playerController;
    private GameController1 ref_gameController;
	// Use this for initialization
	void Start () {
        ref_playerController = GameObject.Find("SceneOrganiser").GetComponent<PlayerControllereHandler>();
        ref_gameController = GameObject.Find("GameController").GetComponent<GameController1>();
        ref_mesh = transform.Find("_mesh").GetComponent<SkinnedMeshRenderer>();
        anim = gameObject.GetComponent<Animator>();
        agent = gameObject.GetComponent<NavMeshAgent>();
        dest_index = 0;
        agent.SetDestination(destinationPoints[dest_index].transform.position);
        updateDestColliders();
    }
	
	// Update is called once per frame
	void Update () {
        // With 0.5 units or more left to go, the walk animation plays; at 0.4 remaining, Walk is
        // cleared and Idle is set.
        if(agent.remainingDistance > 0.5f){
            anim.SetBool("Walk",true);
        }else{
            anim.SetBool("Walk",false);
            anim.SetBool("Idle",true);
        }
	}

    public void UpdateDestPostion(GameObject newDest){
        ref_mesh.enabled = true;
        agent.SetDestination(destinationPoints[dest_index].transform.position);
        
        newDest.transform.Find("cam_dest").GetComponent<Camera>().enabled = true;
    }   

    public void DropPoint_1(GameObject dropObj){
        transform.position = dropObj.transform.position;
        ref_mesh.enabled = true;
        agent.SetDestination(destinationPoints[dest_index].transform.position);
        dropObj.transform.Find("cam_dest").GetComponent<Camera>().enabled = true;
        
    }
    void OnTriggerEnter(Collider coll){
        if(coll.gameObject.name =="Destination_1"){
            // The index moves on but no new destination is set, so the agent keeps its old target
            // until UpdateDestPostion or DropPoint_1 is called.
            dest_index ++;
            updateDestColliders();
        }else if(coll.gameObject.name=="PickUp_1"){
            dest_index ++;
            updateDestColliders();
            ref_mesh.enabled = false;
            coll.transform.Find("cam_dest").GetComponent<Camera>().enabled = false;
        }else if(coll.gameObject.name=="Drop_1"){
            dest_index ++;
            updateDestColliders();
            // Unlike the other cases, the agent heads for the next point at once.
            agent.SetDestination(destinationPoints[dest_index].transform.position);
        }else if(coll.gameObject.name=="Destination_2"){
            ref_mesh.enabled = false;
            ref_gameController.currPassengerDrop ++;
            ref_gameController.UpdateGameStatus();
        }
    }

    /// <summary>
    /// Every point's BoxCollider is disabled, then the one at dest_index is enabled. With three
    /// points and dest_index 1, only point 1 can still fire a trigger, and an index past the
    /// array's end throws.
    /// </summary>
    void updateDestColliders(){
        for (int t = 0; t < destinationPoints.Length; t++){
            destinationPoints[t].GetComponent<BoxCollider>().enabled = false;
        }
        destinationPoints[dest_index].GetComponent<BoxCollider>().enabled = true;
    }
}
