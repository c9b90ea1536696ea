// Stand-in for the Unity player: builds the menu scene that the game's scene file would hold, runs
// frames and takes typed commands, one a line, printing the screen after each.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A click calls the named public method by reflection, with arguments converted from the typed
/// words, instead of going through a Button and the event system as Unity does.
/// </summary>
public static class Player
{
    const float FrameLength = 0.1f;
    static Transform[] overlays;

    static void Main()
    {
        Console.Write(Load());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length == 0) continue;
            try
            {
                Console.Write(Run(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("bad command: " + (e.InnerException ?? e).Message);
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>Builds the scene and runs its first frame; gives the screen.</summary>
    public static string Load()
    {
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<UIManager>();
        foreach (PanelType type in Enum.GetValues(typeof(PanelType)))
        {
            var panel = Child(type.ToString(), canvas.transform);
            panel.SetActive(false);
            panel.AddComponent(typeof(BasePanel).Assembly.GetType(type.ToString()));
            panel.AddComponent<UIPanelTween>();
        }
        var signIn = canvas.transform.Find("SignInPanel").GetComponent<SignInPanel>();
        for (int i = 0; i < 7; i++) Child("SignInItem", signIn.itemContainer).AddComponent<SignInItem>();
        Child("InfoBar", signIn.transform).AddComponent<InfoBar>();
        var carSelect = canvas.transform.Find("CarSelectPanel").GetComponent<CarSelectPanel>();
        Scroll(carSelect.carScrollRect, carSelect.carItemContainer);
        Scroll(carSelect.charactorScrollRect, carSelect.charactorItemContainer);
        carSelect.charactorScrollRect.gameObject.AddComponent<CharactorScrollRect>();
        var tips = new GameObject("TipsPanel").AddComponent<TipsPanel>();
        tips.hintTransform.gameObject.SetActive(false);

        // What the panels hold inside one another.
        Into(tips.tipsItemTransform, tips.tipsTxt);
        Into(tips.hintTransform, tips.lineTran1, tips.lineTran2, tips.lineTran3, tips.hintText, tips.hintImg);
        Into(carSelect.carSelectPart.transform, carSelect.carScrollRect, carSelect.carLvTxt, carSelect.carNameTxt, carSelect.carControlTxt,
            carSelect.carSpeedTxt, carSelect.curCarUseTipsGO.transform, carSelect.selectCarBtnGO.transform, carSelect.graySelectCarBtnGO.transform);
        Into(carSelect.charactorSelectPart.transform, carSelect.charactorScrollRect, carSelect.unlockTxt, carSelect.charactorSelectBtn.transform,
            carSelect.charactorUseBtn.transform, carSelect.charactorBuyBtn.transform);
        Into(carSelect.charactorBuyBtn.transform, carSelect.btnIcon, carSelect.btnText, carSelect.redPoint.transform);
        carSelect.charactorSelectPart.SetActive(false);
        Into(signIn.adGetGO.transform, signIn.adBtnTxt);
        var upgrade = canvas.transform.Find("CarUpgradePanel").GetComponent<CarUpgradePanel>();
        Into(upgrade.coinBtn.transform, upgrade.coinBtnText);
        Child("InfoBar", upgrade.transform).AddComponent<InfoBar>();

        var guide = new GameObject("GuidePanel");
        guide.SetActive(false);
        guide.AddComponent<GuidePanel>();
        new GameObject("GameStart").AddComponent<GameStart>();
        new GameObject("Camera").AddComponent<Telretor.Entities.Camera>();

        overlays = Enumerable.Range(0, canvas.transform.childCount).Select(canvas.transform.GetChild)
            .Concat(new[] { tips.transform, guide.transform }).ToArray();
        Engine.Frame(FrameLength);
        return Screen();
    }

    /// <summary>Runs one command, then a frame; gives the screen.</summary>
    public static string Run(string command)
    {
        var words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "click":
                Click(words[1], words.Skip(2).ToArray());
                break;
            case "drag":
                // Unity's ScrollRect follows the pointer through begin-drag and drag events and
                // keeps moving with inertia; here the content jumps by the given x at once, and
                // only the end-drag handlers run, with empty event data.
                var scroll = Engine.Behaviours.OfType<ScrollRect>().FirstOrDefault(s => s.gameObject.name == words[1] && s.isActiveAndEnabled)
                    ?? throw new ArgumentException("no scroll view " + words[1] + " on the screen");
                scroll.content.localPosition += new Vector3(float.Parse(words[2], CultureInfo.InvariantCulture), 0);
                foreach (var handler in scroll.gameObject.GetComponents<IEndDragHandler>()) handler.OnEndDrag(new PointerEventData());
                break;
            case "wait":
                // Time moves only in fixed 0.1 s frames: wait 1 gives ceil(10 - 1e-4) = 10 frames
                // and wait 0 gives none, and Run adds one more frame after every command; the 1e-4
                // stops a quotient a hair over a whole number from adding a frame.
                double frames = Math.Ceiling(double.Parse(words[1], CultureInfo.InvariantCulture) / FrameLength - 1e-4);
                for (int i = 0; i < frames; i++) Engine.Frame(FrameLength);
                break;
            case "pause":
            case "resume":
                Engine.Send("OnApplicationPause", words[0] == "pause");
                break;
            default:
                throw new ArgumentException("unknown command " + words[0] + "; use click, drag, wait, pause, resume or quit");
        }
        Engine.Frame(FrameLength);
        return Screen();
    }

    static void Click(string target, string[] args)
    {
        var names = target.Split('.');
        var component = Engine.Behaviours.FirstOrDefault(b => b.GetType().Name == names[0] && b.isActiveAndEnabled)
            ?? throw new ArgumentException("no " + names[0] + " on the screen");
        var method = names.Length == 2 ? component.GetType().GetMethod(names[1]) : null;
        if (method == null) throw new ArgumentException(names[0] + " has no public method " + names.Last());
        var parameters = method.GetParameters();
        if (parameters.Length != args.Length) throw new ArgumentException(method.Name + " takes " + parameters.Length + " arguments");
        method.Invoke(component, parameters.Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
    }

    static GameObject Child(string name, Transform parent)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent);
        return child;
    }

    static void Into(Transform parent, params Component[] children)
    {
        foreach (var child in children) child.transform.SetParent(parent);
    }

    /// <summary>A 720 wide scroll view over the given content.</summary>
    static void Scroll(ScrollRect scroll, Transform content)
    {
        ((RectTransform)scroll.transform).sizeDelta = new Vector2(720, 0);
        content.SetParent(scroll.transform);
        scroll.content = (RectTransform)content;
        scroll.horizontalNormalizedPosition = 0;
    }

    /// <summary>Each open panel and overlay with its active objects, texts and sprites.</summary>
    static string Screen()
    {
        var screen = new StringBuilder("---- screen ----\n");
        foreach (var overlay in overlays) Print(overlay, 0, screen);
        return screen.ToString();
    }

    static void Print(Transform item, int depth, StringBuilder screen)
    {
        if (!item.gameObject.activeSelf) return;
        screen.Append(' ', depth * 2).Append(item.gameObject.name);
        var text = item.GetComponent<TextMeshProUGUI>();
        if (text != null) screen.Append(": ").Append(text.text);
        var image = item.GetComponent<Image>();
        if (image != null && image.sprite != null) screen.Append(" [").Append(image.sprite.name).Append(']');
        screen.Append('\n');
        for (int i = 0; i < item.childCount; i++) Print(item.GetChild(i), depth + 1, screen);
    }
}
