// Does the engine's part for the level-select scene: builds it, runs the first frame, then reads
// taps from standard input, one a line, runs two seconds of frames after each and prints what the
// screen shows.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

LevelSelectScene scene = LevelSelectScene.Build();
PlayerLoop.RunFrame();
Show();
for (string tap; (tap = Console.ReadLine()) != null;)
{
    tap = tap.Trim();
    Console.WriteLine("> " + tap);
    LevelDetailPanel panel = scene.OpenDetailPanel();
    switch (tap)
    {
        case "play":
            Tap(panel?.playButton, () => panel.Play());
            break;
        case "video":
            Tap(panel?.transform.Find("Video").GetComponent<Button>(), () => panel.WatchVedioPlay());
            break;
        case "close":
            Tap(panel?.closeButton, () => panel.CloseDialog());
            break;
        case "rewards":
            LevelScene.videoDialog = true;
            break;
        case "watched":
            scene.levelScene.VideoCallback_First();
            break;
        default:
            foreach (LevelButton button in scene.page._buttons)
            {
                if (tap == button.level.ToString())
                    Tap(button.GetComponent<Button>(), button.Click);
            }
            break;
    }
    for (int i = 0; i < 120; i++)
        PlayerLoop.RunFrame();
    Show();
}

// A tap reaches a button only while it is on screen and interactable.
void Tap(Button button, Action click)
{
    if (button != null && button.gameObject.activeInHierarchy && button.interactable)
        click();
}

void Show()
{
    Console.WriteLine("--- screen");
    Print(scene.root.transform, 0);
    if (SceneManager.activeScene != null)
        Console.WriteLine("scene: " + SceneManager.activeScene);
}

void Print(Transform t, int depth)
{
    if (!t.gameObject.activeInHierarchy)
        return;
    Text text = t.GetComponent<Text>();
    Image image = t.GetComponent<Image>();
    Button button = t.GetComponent<Button>();
    if (text != null || image != null)
        Console.WriteLine(new string(' ', depth * 2) + t.gameObject.name + ": " + (text != null ? text.text : image.sprite?.name)
            + (button != null && !button.interactable ? " (disabled)" : ""));
    foreach (Transform child in t)
        Print(child, depth + 1);
}
