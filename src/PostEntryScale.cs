using System.Collections;
using UnityEngine;

/// <summary>
/// Pulses the item's scale between its starting scale and 1.1 times it while enabled, once its
/// screen's entry is over; disabled, the item keeps its starting scale.
/// </summary>
public class PostEntryScale : MonoBehaviour
{
    /// <summary>
    /// Run by the screen (GUIItemsManager), so it goes on while this component is disabled.
    /// </summary>
    public IEnumerator Pulse()
    {
        Vector3 startScale = transform.localScale;
        float fTime = 0f;
        while (this != null)
        {
            fTime = enabled ? fTime + Time.deltaTime : 0f;
            float fWave = Mathf.Sin(fTime * 3f);
            transform.localScale = startScale * (1f + 0.1f * fWave * fWave);
            yield return null;
        }
    }
}
