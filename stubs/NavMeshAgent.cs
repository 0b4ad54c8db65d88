// Stand-in for the engine's navigation agent: only its enabled flag.
namespace UnityEngine.AI;

public class NavMeshAgent : Behaviour { }
