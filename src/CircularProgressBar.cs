/*
 * Empties an Image's fill on enable, then grows it per frame to fill after time seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CircularProgressBar : MonoBehaviour
{

    [SerializeField] public Image circularSilder;

    public float time;

    void OnEnable()
    {
        circularSilder.fillAmount = 0;
    }

    void Update()
    {
        circularSilder.fillAmount = circularSilder.fillAmount + Time.deltaTime / time;
    }

}
