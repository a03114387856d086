/*
 * Creates GameObjects with a name, an optional parent and an active flag, and layers Image, Text,
 * Button and sprite loading on top. Each helper builds on Make and Add. Image loads its sprite
 * from Resources under Texture/ plus the object's name. Button is an Image with listeners added.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Small helpers that make the UI objects a scene is built from.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Every button also plays the click sound of the scene's MusicMgr, when there is one.
        /// </summary>
        public static MusicMgr music;

        public static GameObject Make(string name, Transform parent, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                // Passing false keeps the new object's local position, rotation and scale rather
                // than preserving world values.
                go.transform.SetParent(parent, false);
            }
            go.SetActive(active);
            return go;
        }

        public static GameObject Make(string name, GameObject parent, bool active = true)
        {
            return Make(name, parent.transform, active);
        }

        public static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
        {
            return Make(name, parent == null ? null : parent.transform, active).AddComponent<T>();
        }

        public static Image Image(string name, GameObject parent, bool active = true)
        {
            Image image = Add<Image>(name, parent, active);
            // Image("Star", x) loads "Texture/Star"; a missing asset leaves the sprite null.
            image.sprite = Sprite("Texture/" + name);
            return image;
        }

        public static Text Text(string name, GameObject parent, string text = "", bool active = true)
        {
            Text t = Add<Text>(name, parent, active);
            t.text = text;
            return t;
        }

        public static Button Button(string name, GameObject parent, params UnityAction[] onClick)
        {
            Image image = Image(name, parent);
            Button button = image.gameObject.AddComponent<Button>();
            // Listeners are added in argument order and the click sound last. Ui.music is read
            // now, so a later change does not affect this button.
            foreach (UnityAction call in onClick)
            {
                button.onClick.AddListener(call);
            }
            if (music != null)
            {
                button.onClick.AddListener(music.ButtonOnClickSound);
            }
            return button;
        }

        public static Sprite Sprite(string path)
        {
            return Resources.Load<Sprite>(path);
        }
    }
}
