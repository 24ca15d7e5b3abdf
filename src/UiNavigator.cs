using UnityEngine;
using UnityEngine.SceneManagement;

public class UiNavigator : MonoBehaviour {

	/// <summary>
	/// Screens are walked in array order. Callers must not offer Next on the last screen or
	/// Previous on the first, or CurrentScreen leaves the array.
	/// </summary>
	public GameObject[] allUiScreens= new GameObject[5];
	int CurrentScreen;

	// Use this for initialization
	void Start () {
		CurrentScreen = 0;
	}

	//for button in next screen
	public void NextScreen()
	{
		allUiScreens[CurrentScreen].SetActive (false);
		CurrentScreen++;
		allUiScreens [CurrentScreen].SetActive (true);

	}

	//for button in previous screen
	public void PriviousScreen()
	{
		allUiScreens[CurrentScreen].SetActive (false);
		CurrentScreen--;
		allUiScreens [CurrentScreen].SetActive (true);

	}





}
