/*
 * Waits on a title screen and loads scene 1 when the 1 key on either the top row or the keypad
 * goes down.
 */
using System;
using UnityEngine;

[Serializable]
public class press1toplay : MonoBehaviour
{
    private bool loading;

    public press1toplay()
    {
        loading = false;
    }

    public void Start()
    {
        loading = false;
    }

    public void Update()
    {
        if (Input.GetKeyDown("1"))
        {
            loading = true;
            Application.LoadLevel(1);
        }
        if (Input.GetKeyDown(KeyCode.Keypad1))
        {
            loading = true;
            Application.LoadLevel(1);
        }
    }
}
