// The start: a console program in the engine's place. It starts the game in StartGameScene, reads
// one command a line until input ends, and prints what the player would see after each.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        Console.WriteLine("commands: click Class.method [n] | tap | toggle | frames N");
        // Load already runs the two frames that build and start the scene, so the first Show
        // reflects Start.
        Host.Load("StartGameScene");
        Show();
        string line;
        // A null line means input has ended, which ends the program.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            // The state is shown after every line, even a refused one.
            string answer = Host.Command(line);
            if (answer != null)
            {
                Console.WriteLine(answer);
            }
            Show();
        }
    }

    static void Show()
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name);
        // Only active objects are listed, in scene-tree order.
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine($"  {text.name}: {text.text}");
        }
        foreach (Slider slider in Object.FindObjectsOfType<Slider>())
        {
            Console.WriteLine($"  {slider.name}: {slider.value}");
        }
        foreach (Toggle toggle in Object.FindObjectsOfType<Toggle>())
        {
            Console.WriteLine($"  {toggle.name}: {(toggle.isOn ? "on" : "off")}");
        }
        // For example, loadingPanel at x 10000 is omitted and setImage_bg at x 0 is shown.
        Console.WriteLine("  on screen: " + string.Join(", ", Host.Panels.Select(GameObject.Find).Where(p => p != null && p.transform.position.x < Screen.width)));
        // Every one of these five names is built with an Image. A missing sprite prints as empty
        // after the equals sign.
        Console.WriteLine("  pictures: " + string.Join(", ", new[] { "heart1", "heart2", "heart3", "Button_viode", "loadingPanel" }.Select(GameObject.Find).Where(p => p != null).Select(p => p.name + "=" + p.GetComponent<Image>().sprite)));
        Console.WriteLine("  playing: " + string.Join(", ", Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying)));
        foreach (OnCollision bottle in Object.FindObjectsOfType<OnCollision>())
        {
            // A bottle at x 450 prints as lane 3.
            Console.WriteLine($"  bottle lane {(int)(bottle.transform.position.x / 180) + 1} at {bottle.transform.position.y} {bottle.tag}");
        }
        // Copies made by Instantiate carry the (Clone) suffix. Bottles are left out here because
        // they were listed above.
        foreach (Transform copy in Object.FindObjectsOfType<Transform>().Where(t => t.name.EndsWith("(Clone)") && t.GetComponent<OnCollision>() == null))
        {
            Console.WriteLine($"  {copy.name} at {copy.position}");
        }
    }
}
