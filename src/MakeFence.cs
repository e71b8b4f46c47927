/*
 * Shows fence building in five steps. Each ShowFence call fills the progress bar a further fifth
 * and reveals the matching child of FenceInProgressParent, and the fifth call swaps the partial
 * pieces for the complete fence.
 */
using UnityEngine;

public class MakeFence : MonoBehaviour {
    public GameObject CompleteFence, FenceInProgressParent;
    public GameObject progressBar;

	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}

    public void ShowFence1()
    {
        // Child indices 0 to 4 are used, so FenceInProgressParent needs at least five children.
        // The fill is set rather than added, so calling steps out of order leaves the bar at that
        // step's value.
        progressBar.GetComponent<UnityEngine.UI.Image>().fillAmount = 0.2f;
        FenceInProgressParent.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void ShowFence2()
    {
        progressBar.GetComponent<UnityEngine.UI.Image>().fillAmount = 0.4f;
        FenceInProgressParent.transform.GetChild(1).gameObject.SetActive(true);
    }

    public void ShowFence3()
    {
        progressBar.GetComponent<UnityEngine.UI.Image>().fillAmount = 0.6f;
        FenceInProgressParent.transform.GetChild(2).gameObject.SetActive(true);
    }

    public void ShowFence4()
    {
        progressBar.GetComponent<UnityEngine.UI.Image>().fillAmount = 0.8f;
        FenceInProgressParent.transform.GetChild(3).gameObject.SetActive(true);
    }

    public void ShowFence5()
    {
        progressBar.GetComponent<UnityEngine.UI.Image>().fillAmount = 1f;
        FenceInProgressParent.transform.GetChild(4).gameObject.SetActive(true);
        ShowFenceComplete();
    }

    public void ShowFenceComplete()
    {
        FenceInProgressParent.SetActive(false);
        CompleteFence.SetActive(true);
    }

}
