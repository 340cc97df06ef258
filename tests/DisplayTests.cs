/*
 * Checks how the start scene fits the screen and sets draw order, and checks the shared tool
 * singleton and the particle helper that plays a named child. Each test begins with Game.Open, so
 * shared static state is reset first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DisplayTests
{
    [Fact]
    public void ANarrowScreenRaisesTheCameraSizeSoTheDesignWidthShowsAndAWideOneKeepsIt()
    {
        Game.Open("StartGameScene");
        Camera camera = Game.Find("Main Camera").GetComponent<Camera>();
        // At the default resolution, the camera's visible width must equal 750 units. That width
        // is twice the orthographic size, divided by the screen height and multiplied by the
        // screen width.
        Assert.Equal(750f, camera.orthographicSize * 2 / Screen.height * Screen.width, 2);

        // At 1080 by 1334, a size of 667 already shows 667 * 2 / 1334 * 1080 = 1080 units, which
        // is more than 750. So after the reload and two frames, the size stays at 667.
        Screen.SetResolution(1080, 1334, true);
        SceneManager.LoadScene("StartGameScene");
        Host.Frame();
        Host.Frame();
        Assert.Equal(667f, Game.Find("Main Camera").GetComponent<Camera>().orthographicSize);
    }

    [Fact]
    public void DrawOrderGoesOnAnAddedCanvasOrOnEveryChildRenderer()
    {
        Game.Open("StartGameScene");
        Canvas canvas = Game.Find("Canvas").GetComponent<Canvas>();
        // The canvas sorts through its own override at order 2, while the two renderers under
        // Effects each get order 3.
        Assert.True(canvas.overrideSorting);
        Assert.Equal(2, canvas.sortingOrder);
        Assert.Equal(new[] { 3, 3 }, Game.Find("Effects").GetComponent<Transform>().GetComponentsInChildren<Renderer>().Select(r => r.sortingOrder));
    }

    [Fact]
    public void SharedToolListIsOneInstanceAndCreatePartPlaysTheNamedChild()
    {
        Game.Open("StartGameScene");
        Singleton shared = new GameObject("tools").AddComponent<Singleton>();
        Assert.Same(shared, Singleton.Instance);
        Assert.Same(Singleton.Instance, Singleton.Instance);
        Transform holder = new GameObject("holder").transform;
        // The child must be named asdasd, because createPart is expected to play that child under
        // ParticleClick.trans.
        ParticleSystem part = new GameObject("asdasd").AddComponent<ParticleSystem>();
        part.transform.parent = holder;
        ParticleClick.trans = holder;
        ParticleClick.createPart();
        Assert.True(part.isPlaying);
    }
}
