// Stand-in for the PlayMaker editor plug-in: an FSM that only keeps the events it is sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    public string FsmName;
    public readonly List<string> events = new();

    public static PlayMakerFSM FindFsmOnGameObject(GameObject go, string fsmName) =>
        go.components.OfType<PlayMakerFSM>().FirstOrDefault(f => f.FsmName == fsmName);

    public void SendEvent(string fsmEventName) => events.Add(fsmEventName);
}
