/*
 * Hides the announcement object at start, then shows it once the target's HpManager reports zero
 * or less HP.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnnonceMort : MonoBehaviour {
    public GameObject target;
    public GameObject annonce;
    void Start()
    {
        annonce.SetActive(false);
    }
    void Update() {
        if(target.GetComponent<HpManager>().HP <= 0)
        {
            annonce.SetActive(true);
        }
    }
}
