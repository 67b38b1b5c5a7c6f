/*
 * Drives the loading-tip and splash-screen controllers through simulated time and checks what is
 * displayed at each stage. The tip tests seed quests in progress or completed quests through the
 * GameDataController singleton and observe tip text and alpha as the controller cycles and fades.
 * The splash test records each sprite once it is fully opaque and checks the audio order, the
 * single completion callback and the final cover alpha.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingAndSplashTests
{
    /// <summary>
    /// A counter shared across tests that keeps quest ids unique, since the data singletons could
    /// otherwise see two quests with the same id.
    /// </summary>
    static int ids;

    [Fact]
    public void LoadingTipsCycleThroughEveryTypeUntilStopped()
    {
        Kit.Reset();
        var quest = ScriptableObject.CreateInstance<QuestStats>();
        quest.id = "tips-quest-" + ids++;
        foreach (var type in new[] { LoadingTipTypes.PrecisionAim, LoadingTipTypes.UseStimpack })
            quest.loadingTips.important.Add(new LoadingTipsLogicContainer { loadingTipType = type });
        foreach (var type in new[] { LoadingTipTypes.Dodge, LoadingTipTypes.Reputation })
            quest.loadingTips.misc.Add(new LoadingTipsLogicContainer { loadingTipType = type });
        Singleton<GameDataController>.instance.gameData.playerData.questsInProgress.Add(new QuestItemData { questStats = quest });
        var tips = Kit.Wire(Kit.Add<LoadingTipController>("Tips"));
        // A chance of 1 means the important tips are expected to come first, as checked below.
        tips.chanceToShowImportantTip = 1f;
        tips.tipFadeInDuration = tips.tipFadeOutDuration = 0.1f;
        tips.tipRemainDuration = tips.delayBeforeNextTip = 0.2f;
        tips.tipText.color = Color.white;

        tips.ShowTips();
        // Entry 0 is whatever text ShowTips leaves before the first tip change; the cycle is
        // compared from entry 1.
        var shown = new List<string> { tips.tipText.text };
        // peak starts at 1 so the first text change passes the fade-in check even though no tip
        // was on screen before it.
        float peak = 1f, before = 0f;
        Assert.True(Engine.RunUntil(() =>
        {
            if (shown[^1] != tips.tipText.text)
            {
                Assert.True(peak >= 1f, "the previous tip never faded in fully");
                Assert.True(before <= 0f, "a tip changed before fading out");
                shown.Add(tips.tipText.text);
                peak = 0f;
            }
            // Tracks the highest alpha since the last change and the alpha on the previous frame;
            // a change is accepted only after the tip reached full alpha and then faded to zero.
            peak = Mathf.Max(peak, before = tips.tipText.color.a);
            return shown.Count == 6;
        }, 30f));

        // Four tip types give four distinct texts in one cycle, and the fifth shown tip repeats
        // the first.
        Assert.Equal(4, new HashSet<string>(shown.GetRange(1, 4)).Count);
        Assert.Equal(new HashSet<string> { LoadingTipTypes.PrecisionAim.ToDescription(), LoadingTipTypes.UseStimpack.ToDescription() }, new HashSet<string>(shown.GetRange(1, 2)));
        Assert.Equal(shown[1], shown[5]);
        // After stopping, five more seconds change neither the text nor its alpha.
        tips.StopTips();
        string last = tips.tipText.text;
        float alpha = tips.tipText.color.a;
        Engine.Run(5f);
        Assert.Equal(last, tips.tipText.text);
        Assert.Equal(alpha, tips.tipText.color.a);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TipsFallBackToTheLastCompletedQuest()
    {
        Kit.Reset();
        var tips = Kit.Wire(Kit.Add<LoadingTipController>("Tips"));
        tips.ShowTips();
        Engine.Run(3f);
        // With no quests at all, no tip appears.
        Assert.True(string.IsNullOrEmpty(tips.tipText.text));
        var completed = Singleton<GameDataController>.instance.gameData.playerData.completedQuests;
        foreach (var type in new[] { LoadingTipTypes.Dodge, LoadingTipTypes.Interference })
        {
            var quest = ScriptableObject.CreateInstance<QuestStats>();
            quest.id = "tips-done-" + ids++;
            quest.loadingTips.misc.Add(new LoadingTipsLogicContainer { loadingTipType = type });
            completed.Add(new QuestItemData { questStats = quest });
        }
        Assert.True(Engine.RunUntil(() => !string.IsNullOrEmpty(tips.tipText.text), 5f));
        // With two completed quests, the tip comes from the last one added.
        Assert.Equal(LoadingTipTypes.Interference.ToDescription(), tips.tipText.text);
        tips.StopTips();
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SplashScreensShowInOrderThenComplete()
    {
        Kit.Reset();
        var splash = Kit.Wire(Kit.Add<SplashScreenController>("Splash"));
        splash.blackImageFadeDuration = 0.2f;
        splash.splashScreens = new List<SplashScreenContainer>();
        var sprites = new List<Sprite>();
        foreach (string name in new[] { "Studio", "Publisher" })
        {
            // Each screen is given its own sprite and a one-clip audio event named after the
            // screen, so the order can be checked from the sprites and from AudioSource.played.
            var sprite = Sprite.Create(new Texture2D(4, 4) { name = name }, new Rect(0, 0, 4, 4), Vector2.zero);
            var audio = ScriptableObject.CreateInstance<MyAudioEventData>();
            audio.clips = new[] { AudioClip.Create(name, 100, 1, 100, false) };
            sprites.Add(sprite);
            splash.splashScreens.Add(new SplashScreenContainer { sprite = sprite, audio = audio, fadeInDuration = 0.1f, remainDuration = 0.2f, fadeOutDuration = 0.1f });
        }
        var seen = new List<Sprite>();
        int completed = 0;
        splash.OnComplete += () => completed++;
        var image = splash.splashImage;
        var cover = splash.blackImageCanvasGroup;

        splash.Show();
        Assert.True(Engine.RunUntil(() =>
        {
            // A sprite is recorded once, when its image first reaches full alpha.
            if (image.color.a >= 1f && (seen.Count == 0 || seen[^1] != image.sprite))
                seen.Add(image.sprite);
            // The loop ends when the controller's object has been destroyed, which Unity's
            // overloaded comparison reports as null.
            return splash == null;
        }, 10f));

        Assert.Equal(sprites, seen);
        Assert.Equal(new[] { "Studio", "Publisher" }, AudioSource.played.ConvertAll(c => c.name));
        Assert.Equal(1, completed);
        Assert.Equal(0f, cover.alpha);
        // One more second of frames must not fire OnComplete a second time.
        Engine.Run(1f);
        Assert.Equal(1, completed);
        Assert.Empty(Engine.exceptions);
    }
}
