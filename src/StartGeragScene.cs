/*
 * Button handlers that each load one named scene: the garage, the main menu or the mission scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGeragScene : MonoBehaviour {

	public void GerageScene()
	{
		SceneManager.LoadScene ("Gerag");
	}

	public void MainMenuScene()
	{
		SceneManager.LoadScene ("MainMenu");
	}

	public void MissionScene()
	{
		

			SceneManager.LoadScene ("TruckSim");

	}

}
