/*
 * Swings a bat at a ball as a coroutine: the bat moves to the ball's ground position, turns along
 * the given direction and plays its animation. Its material alpha then fades up and back down
 * frame by frame until the mesh is hidden again, so the bat shows only while a swing runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bat_Movement : MonoBehaviour {
    public MeshRenderer batMesh;
    // Use this for initialization
    void Start () {
        batMesh.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public IEnumerator SwingBat(Vector3 targetPoint, Vector3 currentBallPosition)
    {
        // Keeps the bat's own height so only x and z follow the ball.
        Vector3 tempTarget = currentBallPosition;
        tempTarget.y = transform.position.y;
        
        transform.position = tempTarget;
        // Adding targetPoint to the position makes it act as a direction rather than a world
        // point.
        transform.LookAt(transform.position + targetPoint);

        transform.Find("ActualBat").animation.Play("BatAnimation");
        batMesh.enabled = true;

        bool animate = true;
        bool fadeout = false;
        while (animate)
        {
            Debug.Log("animating bat");
            if (!fadeout)
            {
                Color c = batMesh.gameObject.renderer.material.GetColor("_Color");
                // Each frame closes deltaTime/0.2 of the gap to full alpha, about 8% at 60 fps, so
                // starting from 0 it passes 0.9 after roughly 27 frames.
                c.a = Mathf.Lerp(c.a, 1f, Time.deltaTime / 0.2f);

                batMesh.gameObject.renderer.material.SetColor("_Color", c);

                if (c.a > 0.9)
                {
                    // change fadein to fadeout
                    fadeout = true;
                    c.a = 1;
                    batMesh.gameObject.renderer.material.SetColor("_Color", c);
                }
            }
            else
            {
                Color c = batMesh.gameObject.renderer.material.GetColor("_Color");
                c.a = Mathf.Lerp(c.a, 0f, Time.deltaTime / 0.2f);
                batMesh.gameObject.renderer.material.SetColor("_Color", c);

                if (c.a < 0.1f)
                {
                    fadeout = false;
                    animate = false;
                    c.a = 0;
                    batMesh.gameObject.renderer.material.SetColor("_Color", c);
                    batMesh.enabled = false;
                    break;
                }
            }
            yield return 0;
        }


        yield return 0;
    }



}
