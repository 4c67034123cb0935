/*
 * Loads a scene by build index, or quits, from an integer matching the Scenes values.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public enum Scenes {
        Menu = 0,
        Game = 1,
        Credits = 2,
        EndGame = 3,
        GameOver = 4,
        Exit = -1
    }

    public void ChangeScene(int scene)
    {
        // Values 0 to 4 load the scene with that index, -1 quits the application, and any other
        // value matches no case and does nothing.
        switch (scene)
        {
		case ((int) Scenes.Menu):
            Application.LoadLevel(scene);
            break;
        case ((int) Scenes.Game):
            Application.LoadLevel(scene);
            break;
        case ((int) Scenes.Credits):
            Application.LoadLevel(scene);
            break;
        case ((int) Scenes.EndGame):
            Application.LoadLevel(scene);
            break;
        case ((int) Scenes.GameOver):
            Application.LoadLevel(scene);
            break;
        case ((int) Scenes.Exit):
            Application.Quit();
            break;
        }
    }
}
