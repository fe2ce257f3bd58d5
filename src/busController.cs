using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The passenger bus that the Hulk drains. Each hit takes a share of its bar, and an empty bar loses
/// the mission through the level-failed panel.
/// </summary>
public class busController : MonoBehaviour
{
    public Image healthimage;

    public void ReduceBusHealth()
    {
        healthimage.fillAmount -= 0.05f;
        if (healthimage.fillAmount <= 0)
        {
            GameObject.Find("PlayerHealth").GetComponent<PlayerHealthHandler>().GameOverFunction();
        }
    }
}
