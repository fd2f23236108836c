using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Input, Time and the loaded scene are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void MenuClickLoadsLevelOnlyAfterClick()
    {
        SceneManager.LoadScene(0);
        var menu = new GameObject("menu").AddComponent<mnu>();
        menu.playbutton = new GameObject("playbutton").AddComponent<Button>();
        Frame.Run(menu.gameObject);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        menu.playbutton.onClick.Invoke();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }
}
