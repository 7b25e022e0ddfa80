using UnityEngine;
using UnityEngine.AI;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    [RequireComponent(typeof (NavMeshAgent))]
    [RequireComponent(typeof (ThirdPersonCharacter))]
    public class AICharacterControl : MonoBehaviour
    {
        public NavMeshAgent agent { get; private set; }             // the navmesh agent required for the path finding
        public ThirdPersonCharacter character { get; private set; } // the character we are controlling
        public Transform target;                                    // target to aim for


        private void Start()
        {
			// Get the navmesh agent
            agent = GetComponentInChildren<NavMeshAgent>();
			// Get the third person character
            character = GetComponent<ThirdPersonCharacter>();
			// Dont rotate the agent automatically
			agent.updateRotation = false;
			// Rotation is left to ThirdPersonCharacter, while the agent still writes the position.
			agent.updatePosition = true;			
        }


        // Update is called once per frame
        private void Update()
        {
            // The destination is refreshed every frame so a moving target is followed. With no
            // target, the last destination stays.
            if (target != null)
                agent.SetDestination(target.position);



            // Inside the stopping distance the character gets a zero move, so it stands still
            // instead of drifting.
            if (agent.remainingDistance > agent.stoppingDistance)
                character.Move(agent.desiredVelocity, false, false);
            else
                character.Move(Vector3.zero, false, false);
        }


        public void SetTarget(Transform target)
        {
            this.target = target;
        }
    }
}
