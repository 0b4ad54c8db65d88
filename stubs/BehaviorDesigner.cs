// Stand-in for the Behavior Designer editor plug-in: a tree that only holds its shared variables by name.
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public class SharedVariable { }
    public class SharedFloat : SharedVariable { public float Value; }
    public class SharedGameObject : SharedVariable { public GameObject Value; }

    public class BehaviorTree : Behaviour
    {
        readonly Dictionary<string, SharedVariable> variables = new();
        public void SetVariable(string name, SharedVariable value) => variables[name] = value;
        public SharedVariable GetVariable(string name) => variables.GetValueOrDefault(name);
    }
}
