using System;
using System.Globalization;
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The example's commands: click, key, hold, release, walk, wait and show, one a line.
/// </summary>
public static class Commands
{
    public static string Do(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        switch (w[0])
        {
            case "click" when w.Length >= 3:
                return Click(w[1], w[2], w.Length > 3 ? int.Parse(w[3]) : (int?)null);
            case "key" when w.Length == 2:
                KeyCode key = Enum.Parse<KeyCode>(w[1], true);
                Host.Press(key);
                Host.Frame();
                Host.Release(key);
                return "";
            case "hold" when w.Length == 2:
                Host.Press(Enum.Parse<KeyCode>(w[1], true));
                return "";
            case "release" when w.Length == 2:
                Host.Release(Enum.Parse<KeyCode>(w[1], true));
                return "";
            case "walk" when w.Length == 3:
                return Walk(Number(w[1]), Number(w[2]));
            case "wait" when w.Length == 2:
                Host.Run(Number(w[1]));
                return "";
            case "show":
                return Show();
        }
        return "unknown command: " + line;
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static string Click(string target, string method, int? number)
    {
        Button button = Host.Objects.Select(o => o.GetComponent<Button>())
            .FirstOrDefault(b => b && b.target.name == target && b.method == method && (number == null || Equals(b.argument, number)));
        if (button == null) return "no button " + target + " " + method + " on the screen";
        if (!button.Click()) return "the button " + target + " " + method + " can't be pressed";
        // A second frame lets a scene loaded by the press start.
        Host.Frame();
        Host.Frame();
        return "";
    }

    /// <summary>Runs frames until the player arrives, for 60 s at the most.</summary>
    static string Walk(float x, float z)
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        ThirdPersonController controller = player ? player.GetComponent<ThirdPersonController>() : null;
        if (!controller) return "no player to walk";
        controller.WalkTo(new Vector3(x, 0, z));
        for (int i = 0; i < 3000 && controller.walking && controller.enabled && !Host.quit && Time.timeScale > 0; i++) Host.Frame();
        return "";
    }

    public static string Show()
    {
        GameObject[] shown = Host.Objects.ToArray();
        string panels = string.Join(", ", shown.Where(o => o.transform.parent != null && o.transform.parent.gameObject.name == "Canvas").Select(o => o.name));
        string buttons = string.Join(", ", shown.Select(o => o.GetComponent<Button>()).Where(b => b)
            .Select(b => b.target.name + " " + b.method + (b.argument == null ? "" : " " + b.argument) + (b.interactable ? "" : " (locked)")));
        string texts = string.Join(" | ", shown.Select(o => o.GetComponent<Text>()).Where(t => t).Select(t => t.name + ": " + t.text)
            .Concat(shown.Select(o => o.GetComponent<Image>()).Where(i => i && i.sprite).Select(i => i.name + ": " + i.sprite.name)));
        string bars = string.Join(", ", shown.Where(o => o.name.EndsWith("Health") && o.GetComponent<Image>())
            .Select(o => o.name + " " + o.GetComponent<Image>().fillAmount.ToString("F2", CultureInfo.InvariantCulture)));
        string text = "scene " + Host.scene + ", time " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + ", timeScale " + Time.timeScale
            + ", kills " + GamePlayMenuHandler.EnemiesKilled + "\npanels: " + panels + "\nbuttons: " + buttons + "\ntexts: " + texts + "\nbars: " + bars;
        foreach (GameObject o in shown.Where(o => o.CompareTag("Player") || o.CompareTag("Enemy") || o.CompareTag("octavious") || o.name.StartsWith("KingKong") || o.name.EndsWith("Car")))
        {
            Animator anim = o.GetComponent<Animator>();
            IndividualEnemyHealth health = o.GetComponent<IndividualEnemyHealth>();
            text += "\n" + o.tag + " " + o.name + " at " + o.transform.position + ", " + (anim ? anim.state : "")
                + (anim && anim.GetBool("fly") ? ", flying" : "") + (anim && anim.GetBool("Dead") ? ", dead" : "")
                + (health ? ", health " + health.healthimage.fillAmount.ToString("F2", CultureInfo.InvariantCulture) : "");
        }
        return text;
    }
}
