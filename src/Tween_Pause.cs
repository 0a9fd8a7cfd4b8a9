using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds only the static reference, which is set in Awake so other scripts can reach this
/// component.
/// </summary>
public class Tween_Pause : MonoBehaviour
{
    public static Tween_Pause myScript;
    private void Awake()
    {
        myScript = this;
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
