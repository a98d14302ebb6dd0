// Stand-in for the cross-promotion service, which is not rebuilt: it logs the icon it would show.
using UnityEngine;

public class CrossPromotion : MonoBehaviour
{
	public void showCPIcon ()
	{
		Debug.Log("Cross-promotion icon shown");
	}

	public void hideCPIcon ()
	{
		Debug.Log("Cross-promotion icon hidden");
	}
}
