// The host's part, as Unity would do it: the two scenes are registered by name, the first one is
// loaded and frames are stepped; then what is on screen is printed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

SceneManager.RegisterScene("Intro", () => UnityEngine.Object.Instantiate(Resources.Load<IntroductionPanel>("Panels/IntroductionPanel")));
SceneManager.RegisterScene("Main", () =>
{
    GameObject main = new GameObject("Main");
    main.AddComponent<ScreenController>();
    main.AddComponent<MainController>();
});
SceneManager.LoadSceneAsync("Intro", LoadSceneMode.Single);
for (int frame = 0; frame < 30 * 5; frame++)
{
    MonoBehaviour.StepFrame(1f / 30f);
}
Console.WriteLine("player: " + PlayerData.Instance.DataModel.Name + ", " + PlayerData.Instance.DataModel.Cash + ", logged in: " + AccountManager.UserLogedIn);
Console.WriteLine("on screen: " + string.Join(", ", ScreenController.Instance.OpenPanels.Select(panel => panel.GetType().Name)));
