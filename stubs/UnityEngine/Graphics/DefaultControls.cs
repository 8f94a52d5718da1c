// Part of the stand-in for the Unity engine: UnityEngine.UI.DefaultControls builds the standard widget hierarchies.
namespace UnityEngine.UI
{
    public static partial class DefaultControls
    {
        public struct Resources
        {
            public Sprite standard;
            public Sprite background;
            public Sprite inputField;
            public Sprite knob;
            public Sprite checkmark;
            public Sprite dropdown;
            public Sprite mask;
        }

        private static GameObject Root(string name, float width, float height)
        {
            var go = new GameObject(name);
            go.AddComponent<RectTransform>().sizeDelta = new Vector2(width, height);
            return go;
        }

        private static GameObject Child(string name, GameObject parent, bool stretch = true)
        {
            var go = new GameObject(name);
            var rt = go.AddComponent<RectTransform>();
            go.transform.SetParent(parent.transform, false);
            if (stretch)
            {
                rt.anchorMin = Vector2.zero;
                rt.anchorMax = Vector2.one;
                rt.sizeDelta = Vector2.zero;
            }
            return go;
        }

        private static Image AddImage(GameObject go, Sprite sprite, Image.Type type = Image.Type.Sliced)
        {
            var image = go.AddComponent<Image>();
            image.sprite = sprite;
            image.type = type;
            return image;
        }

        private static Text AddText(GameObject go, string text, TextAnchor alignment = TextAnchor.MiddleCenter)
        {
            var t = go.AddComponent<Text>();
            t.text = text;
            t.alignment = alignment;
            t.color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f);
            return t;
        }

        private static T AddSelectable<T>(GameObject go, Graphic target) where T : Selectable
        {
            var s = go.AddComponent<T>();
            s.targetGraphic = target;
            return s;
        }

        public static GameObject CreatePanel(Resources resources)
        {
            var root = Root("Panel", 100, 100);
            var rt = root.GetComponent<RectTransform>();
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;
            rt.sizeDelta = Vector2.zero;
            AddImage(root, resources.background).color = new Color(1f, 1f, 1f, 0.392f);
            return root;
        }

        public static GameObject CreateButton(Resources resources)
        {
            var root = Root("Button", 160, 30);
            AddSelectable<Button>(root, AddImage(root, resources.standard));
            AddText(Child("Text", root), "Button");
            return root;
        }

        public static GameObject CreateText(Resources resources)
        {
            var root = Root("Text", 160, 30);
            AddText(root, "New Text", TextAnchor.UpperLeft);
            return root;
        }

        public static GameObject CreateImage(Resources resources)
        {
            var root = Root("Image", 100, 100);
            root.AddComponent<Image>();
            return root;
        }

        public static GameObject CreateRawImage(Resources resources)
        {
            var root = Root("RawImage", 100, 100);
            root.AddComponent<RawImage>();
            return root;
        }

        public static GameObject CreateSlider(Resources resources)
        {
            var root = Root("Slider", 160, 20);
            AddImage(Child("Background", root), resources.background);
            AddImage(Child("Fill", Child("Fill Area", root)), resources.standard);
            var handle = AddImage(Child("Handle", Child("Handle Slide Area", root), false), resources.knob, Image.Type.Simple);
            // Only targetGraphic is wired; fillRect and handleRect stay unset, unlike Unity, which
            // links the Fill and Handle rects to the slider.
            AddSelectable<Slider>(root, handle);
            return root;
        }

        public static GameObject CreateScrollbar(Resources resources)
        {
            var root = Root("Scrollbar", 160, 20);
            AddImage(root, resources.background);
            var handle = AddImage(Child("Handle", Child("Sliding Area", root)), resources.standard);
            // handleRect is not assigned, unlike Unity, which points it at the Handle.
            AddSelectable<Scrollbar>(root, handle);
            return root;
        }

        public static GameObject CreateToggle(Resources resources)
        {
            var root = Root("Toggle", 160, 20);
            var background = Child("Background", root, false);
            var bg = AddImage(background, resources.standard);
            AddImage(Child("Checkmark", background, false), resources.checkmark, Image.Type.Simple);
            AddText(Child("Label", root), "Toggle", TextAnchor.UpperLeft);
            // The checkmark is not set as the toggle's graphic and isOn is left as it is, unlike
            // Unity, which links the checkmark and sets isOn to true.
            AddSelectable<Toggle>(root, bg);
            return root;
        }

        public static GameObject CreateInputField(Resources resources)
        {
            var root = Root("InputField", 160, 30);
            var image = AddImage(root, resources.inputField);
            AddText(Child("Placeholder", root), "Enter text...", TextAnchor.UpperLeft).fontStyle = FontStyle.Italic;
            AddText(Child("Text", root), "", TextAnchor.UpperLeft).supportRichText = false;
            // placeholder and textComponent stay unassigned, unlike Unity, which links them to the
            // Placeholder and Text children.
            AddSelectable<InputField>(root, image);
            return root;
        }

        public static GameObject CreateDropdown(Resources resources)
        {
            var root = Root("Dropdown", 160, 30);
            var image = AddImage(root, resources.standard);
            AddText(Child("Label", root), "Option A");
            AddImage(Child("Arrow", root, false), resources.dropdown, Image.Type.Simple);
            var template = Child("Template", root, false);
            AddImage(template, resources.standard);
            var viewport = Child("Viewport", template);
            AddImage(viewport, resources.mask);
            viewport.AddComponent<Mask>().showMaskGraphic = false;
            var item = Child("Item", Child("Content", viewport, false), false);
            AddSelectable<Toggle>(item, AddImage(Child("Item Background", item), null, Image.Type.Simple));
            AddText(Child("Item Label", item), "Option A", TextAnchor.MiddleLeft);
            template.SetActive(false);
            // template, captionText and itemText stay unassigned, unlike Unity, which links them
            // to the Template, Label and Item Label objects.
            var dropdown = AddSelectable<Dropdown>(root, image);
            dropdown.options.Add(new Dropdown.OptionData("Option A"));
            dropdown.options.Add(new Dropdown.OptionData("Option B"));
            dropdown.options.Add(new Dropdown.OptionData("Option C"));
            return root;
        }

        public static GameObject CreateScrollView(Resources resources)
        {
            var root = Root("Scroll View", 200, 200);
            AddImage(root, resources.background).color = new Color(1f, 1f, 1f, 0.392f);
            var viewport = Child("Viewport", root);
            AddImage(viewport, resources.mask);
            viewport.AddComponent<Mask>().showMaskGraphic = false;
            var content = Child("Content", viewport, false);
            foreach (var name in new[] { "Scrollbar Horizontal", "Scrollbar Vertical" })
            {
                var bar = Child(name, root, false);
                AddSelectable<Scrollbar>(bar, AddImage(Child("Handle", Child("Sliding Area", bar)), resources.standard))
                    .gameObject.AddComponent<Image>().sprite = resources.background;
            }
            // Only content and viewport are wired; unlike Unity, the two scrollbars are not
            // assigned to the scroll rect.
            var scroll = root.AddComponent<ScrollRect>();
            scroll.content = content.GetComponent<RectTransform>();
            scroll.viewport = viewport.GetComponent<RectTransform>();
            return root;
        }
    }
}
