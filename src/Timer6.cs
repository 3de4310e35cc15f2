/*
 * Counts a shared static time up each frame while it stays in (0, MaxTime], shows it rounded on a
 * TextMesh, and every 4.5 seconds grows the named object by one unit on x and y unless x already
 * exceeds MaxScale. ScaleDown shrinks that object by BallScript.BallForce() and takes 5 from the
 * shared time.
 */
using System;
using UnityEngine;

[Serializable]
public class Timer6 : MonoBehaviour
{
    #region Public Variables

    public TextMesh ballTime6;
    public float MaxTime = 20;
    public float timer;
    public float MaxScale = 5;

    #endregion

    #region Static Variables

    [NonSerialized]
    public static float bTime;
    [NonSerialized]
    public static float TLastCall;

    #endregion

    public string BallName = "Sphere6";

    public virtual void Awake()
    {
        // Starting at MaxTime means the first Update adds deltaTime and the next finds bTime above
        // MaxTime and stops counting, until ScaleDown lowers it.
        bTime = MaxTime;
    }

    public virtual void Start()
    {
        ballTime6.text = bTime + "";
    }

    public virtual void Update()
    {
        if (bTime > MaxTime || bTime <= 0)
        {
            // Outside the range the scaling interval restarts, so growth never fires.
            TLastCall = 0;
        }

        else
        {
            bTime += Time.deltaTime;
            TLastCall += Time.deltaTime;
            var rTime = Mathf.Round(bTime);
            ballTime6.text = rTime + "";

            if (TLastCall >= 4.5f)
            {
                ScaleObject(BallName);
                TLastCall = 0.0f;
            }
        }
    }

    public static float ScaleDown(string name)
    {
        var target = GameObject.Find(name);
        Debug.Log("Before" + target.transform.localScale.y);
        var bf = BallScript.BallForce();
        var scale = target.transform.localScale;
        scale.x -= bf;
        scale.y -= bf;
        target.transform.localScale = scale;
        bTime -= 5;
        // Returns 1 while x is still above 1, otherwise 0.
        return (!(target.transform.localScale.x <= 1)) ? 1f : 0f;
    }

    public virtual void ScaleObject(string name)
    {
        var target = GameObject.Find(name);
        if (!(target.transform.localScale.x > MaxScale))
        {
            var scale = target.transform.localScale;
            scale.x += 1;
            scale.y += 1;
            target.transform.localScale = scale;
        }
    }

    public virtual void Main()
    {
    }
}
