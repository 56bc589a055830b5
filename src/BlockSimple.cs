using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Has no fields or methods, so attaching it to an object adds no behaviour.
/// </summary>
[Serializable]
public class BlockSimple : MonoBehaviour
{
}
