/*
 * Holding the mouse on this object moves the linked Pong right or left, as oikeaNappi picks, and
 * releasing it stops the movement; liikkuu carries that state between the mouse handlers and the
 * coroutine.
 */
using System;
using UnityEngine;

[Serializable]
public class PongMouse : MonoBehaviour
{
    public bool oikeaNappi;

    public Pong pong;

    /// <summary>
    /// Zero stops the loop, 1 moves right and 2 moves left.
    /// </summary>
    private int liikkuu;

    public PongMouse()
    {
    }

    public virtual void Awake()
    {
    }

    public virtual void OnMouseDown()
    {
        if (oikeaNappi)
            liikkuu = 1;
        else
            liikkuu = 2;
        StartCoroutine(AloitaOnMouse());
    }

    public virtual System.Collections.IEnumerator AloitaOnMouse()
    {
        while (liikkuu != 0)
        {
            if (liikkuu == 1)
                pong.LiikuOikealle();
            else
                pong.LiikuVasemmalle();
            // A zero wait resumes on a later frame, so there is one move call per frame.
            yield return new WaitForSeconds(0);
        }
    }

    public virtual void OnMouseUp()
    {
        // The coroutine ends at its next loop check.
        liikkuu = 0;
    }

    public virtual void Main()
    {
    }
}
