using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// Fades the screen out through the CanvasGroup on its object, then loads the next scene.
/// </summary>
public class FadeManager : MonoBehaviour {

    public static FadeManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void LoadScene(string sceneName, float interval)
    {
        GetComponent<CanvasGroup>().DOFade(1.0f, interval)
            .OnComplete(() => {
                SceneManager.LoadScene(sceneName);
            });
    }
}
