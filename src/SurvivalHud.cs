/*
 * Shows the kill count from follow and the time survived from MSPFps_JS as minutes:seconds once on
 * start, then unlocks the cursor every frame.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class SurvivalHud : MonoBehaviour
{
    public TextMesh killed;
    public TextMesh timesurvived;
    public float minutes;
    public float seconds;

    public SurvivalHud(){
    }

    public virtual void Start()
    {
        // Splits total seconds: 125 gives minutes 2 and seconds 5.
        minutes = Mathf.Floor(MSPFps_JS.timesurvived / 60);
        seconds = Mathf.RoundToInt(MSPFps_JS.timesurvived % 60);
        killed.text = RuntimeServices.op_Addition(String.Empty, follow.zombiekilled);
        timesurvived.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, minutes), ":"), seconds);
    }

    public virtual void Update()
    {
        // Runs every frame, so a lock set elsewhere is undone.
        Screen.lockCursor = false;
    }

    public virtual void Main()
    {
    }
} // class SurvivalHud
