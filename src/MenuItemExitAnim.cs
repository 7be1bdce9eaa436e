using UnityEngine;

/// <summary>
/// Where the item goes when its screen ends; the exit is instant.
/// </summary>
public class MenuItemExitAnim : MonoBehaviour
{
    public Vector3 _EndPos;

    public void Exit()
    {
        transform.position = _EndPos;
    }
}
