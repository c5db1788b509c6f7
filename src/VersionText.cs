/*
 * Shows the application version in a UI Text, also in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class VersionText : MonoBehaviour
{
    public Text versionText;

    void Start()
    {
        versionText.text = Application.version;
    }
}
