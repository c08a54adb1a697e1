/*
 * Drains a fill bar each physics step and reloads the first scene in the build when it runs out;
 * ContinueGame only hides the game-over panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndTimer : MonoBehaviour
{

    [SerializeField]
    float currentAmount;
    [SerializeField]
    float speed;

    [HideInInspector]
    public Image loadingBar;

    public GameObject gameoverPanel;


    public static EndTimer instance { get; set; }
    // Use this for initialization
    void Start()
    {
        instance = this;
        loadingBar = GetComponent<Image>();
    }

    void FixedUpdate()
    {
        if (currentAmount > 0f)
        {
            currentAmount -= speed * Time.deltaTime;
            // currentAmount runs from 0 to 100, so a value of 50 fills half the bar.
            loadingBar.fillAmount = currentAmount / 100f;
        }
        else
        {
            SceneManager.LoadScene(0);
        }
    }

    public void ContinueGame()
    {
        gameoverPanel.SetActive(false);
    }
}
