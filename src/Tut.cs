/*
 * Each button handler hides every tutorial object, then shows the single object at a fixed index,
 * from 1 for race to 7 for reset. The array needs at least eight entries, or the final line
 * throws. Index 0 is hidden by every handler and is never reactivated here.
 */
using UnityEngine;

public class Tut : MonoBehaviour {
	public GameObject [] tutButton;

	public void race()
	{
		foreach(GameObject button in tutButton)
		{
			button.SetActive(false);
		}
		tutButton[1].SetActive(true);
	}

	public void brake()
	{
		foreach(GameObject button in tutButton)
		{
			button.SetActive(false);
		}
		tutButton[2].SetActive(true);
	}

	public void rightTurn()
	{
		foreach(GameObject button in tutButton)
		{
			button.SetActive(false);
		}
		tutButton[3].SetActive(true);
	}

	public void leftTurn()
	{
		foreach(GameObject button in tutButton)
		{
			button.SetActive(false);
		}
		tutButton[4].SetActive(true);
	}

	public void stopie()
	{
		foreach(GameObject button in tutButton)
		{
			button.SetActive(false);
		}
		tutButton[5].SetActive(true);
	}
	public void wheelie()
	{
		foreach(GameObject button in tutButton)
		{
			button.SetActive(false);
		}
		tutButton[6].SetActive(true);
	}
	public void reset()
	{
		foreach(GameObject button in tutButton)
		{
			button.SetActive(false);
		}
		tutButton[7].SetActive(true);
	}



}
