using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns one typed command into frames, touches, button presses or a print of the scene's state.
/// </summary>
public static class Commands
{
    static readonly Vector2 touchStart = new Vector2(500, 800);

    /// <summary>
    /// Runs one command; false when the program should stop.
    /// </summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                int frames = (int)Math.Round(double.Parse(argument, CultureInfo.InvariantCulture) * 60);
                for (int i = 0; i < frames && !Application.isQuitting; i++)
                {
                    EngineHost.Frame();
                }
                break;
            case "swipe":
                Vector2 end = argument == "left" ? new Vector2(300, 800) : argument == "right" ? new Vector2(700, 800)
                    : argument == "up" ? new Vector2(500, 1000) : argument == "down" ? new Vector2(500, 600) : touchStart;
                Touch(end);
                break;
            case "tap":
                Touch(touchStart);
                break;
            case "press":
                EngineHost.Frame(() => Press(argument));
                break;
            case "background":
                EngineHost.Frame(EngineHost.Background);
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        return !Application.isQuitting;
    }

    /// <summary>
    /// A touch that begins, and a frame later ends at end.
    /// </summary>
    static void Touch(Vector2 end)
    {
        EngineHost.Frame(null, new Touch { phase = TouchPhase.Began, position = touchStart });
        EngineHost.Frame(null, new Touch { phase = TouchPhase.Ended, position = end });
    }

    /// <summary>
    /// Clicks the button wired to the scene script's public method. In the shop the buy button sits
    /// on the buy panel, and the select button under it.
    /// </summary>
    static void Press(string method)
    {
        MonoBehaviour target = Find<GameManager>() ?? (MonoBehaviour)Find<shopcontrol>();
        var shop = target as shopcontrol;
        MethodInfo handler = target?.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes);
        if (handler == null)
        {
            Console.WriteLine("no button: " + method);
        }
        else if (shop != null && (method == "BuyButton" && !shop.buycanvas.interactable || method == "SelectButton" && shop.buycanvas.blocksRaycasts))
        {
            Console.WriteLine("button not reachable: " + method);
        }
        else
        {
            handler.Invoke(target, null);
        }
    }

    static T Find<T>() where T : Component
    {
        return EngineHost.SceneObjects.Select(gameObject => gameObject.GetComponent<T>()).FirstOrDefault(found => found != null);
    }

    /// <summary>
    /// Prints the scene's texts, sliders, images, panels and animators by object name, then the
    /// clock, the audio, the car and the PlayerPrefs.
    /// </summary>
    static void Show()
    {
        foreach (GameObject gameObject in EngineHost.SceneObjects)
        {
            string name = gameObject.name + (gameObject.activeInHierarchy ? "" : " (hidden)");
            foreach (Component component in gameObject.GetComponents<Component>())
            {
                if (component is Text text)
                {
                    Console.WriteLine("text " + name + ": " + text.text);
                }
                else if (component is Slider slider)
                {
                    Console.WriteLine("slider " + name + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
                }
                else if (component is Image image)
                {
                    Console.WriteLine("image " + name + ": " + image.overrideSprite?.name);
                }
                else if (component is CanvasGroup canvas)
                {
                    Console.WriteLine("panel " + name + ": alpha " + canvas.alpha.ToString("0.00", CultureInfo.InvariantCulture));
                }
                else if (component is Animator animator && (animator.state != null || animator.parameters.Count > 0))
                {
                    Console.WriteLine("animator " + name + ": " + animator.state + " " + string.Join(" ", animator.parameters));
                }
            }
        }
        GameObject car = GameObject.FindGameObjectWithTag("car");
        Console.WriteLine("time scale: " + Time.timeScale + ", audio " + (AudioListener.pause ? "off" : "on")
            + (car == null ? "" : ", car at " + car.transform.position));
        Console.WriteLine("prefs: " + string.Join(" ", PlayerPrefs.All.Select(pref => pref.Key + "=" + pref.Value)));
    }
}
