// The host's part: starts the menu, turns typed lines into input and runs the frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadScene("Menu");
// LoadScene only takes effect at the end of a frame, so this first frame builds the menu, and its
// Start methods run on the next frame.
Engine.Frame();
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault())
    {
        case "down" or "drag":
            // down and drag both move and hold the pointer; SetPointer reports a press only when
            // the pointer was not already held, so a drag makes no new press.
            Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
            Input.SetPointer(true);
            break;
        case "up":
            Input.SetPointer(false);
            break;
        case "key":
            Input.PressKey(Enum.Parse<KeyCode>(words[1]));
            break;
        case "click":
            try
            {
                // Finds the first behaviour on the named active object that has a public method of
                // that name, and calls it with the remaining words as ints, as in click Menu
                // LoadLevel 1.
                MonoBehaviour target = GameObject.Find(words[1]).GetComponents<MonoBehaviour>().First(b => b.GetType().GetMethod(words[2]) != null);
                target.GetType().GetMethod(words[2]).Invoke(target, words.Skip(3).Select(w => (object)int.Parse(w)).ToArray());
            }
            catch (Exception e) { Console.WriteLine((e.InnerException ?? e).Message); } // logged, as the engine does
            break;
        case "toggle":
            GameObject.Find(words[1]).GetComponent<Toggle>().isOn ^= true;
            break;
        case "wait":
            for (int i = int.Parse(words[1]); i > 0 && !Application.quitRequested; i--) Engine.Frame();
            Console.WriteLine(SceneManager.GetActiveScene().name);
            foreach (GameObject o in GameObject.scene.Where(o => o.activeInHierarchy))
            {
                Vector2 at = o.transform.position;
                // The first of text, slider value, toggle state or velocity that the object has;
                // objects with none of these are not printed.
                object value = (object)o.GetComponent<Text>()?.text ?? o.GetComponent<Slider>()?.value ?? (object)o.GetComponent<Toggle>()?.isOn ?? o.GetComponent<Rigidbody2D>()?.velocity;
                if (value is Vector2 v) value = $"velocity ({v.x:0.##}, {v.y:0.##})";
                if (value != null) Console.WriteLine($"{o.name} ({at.x:0.##}, {at.y:0.##}) {value}");
            }
            break;
    }
}
