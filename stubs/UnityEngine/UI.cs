// A stand-in for the Unity engine: UnityEngine.UI (Graphic, Text, Image, Selectable, Slider, Button).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] Material m_Material;

        public Color color
        {
            get => m_Color;
            set => m_Color = value;
        }

        public Material material
        {
            get => m_Material;
            set => m_Material = value;
        }
    }

    public class Text : Graphic
    {
        [SerializeField] string m_Text = "";

        public string text
        {
            get => m_Text;
            set => m_Text = value ?? "";
        }
    }

    public class Image : Graphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1;

        public Sprite sprite
        {
            get => m_Sprite;
            set => m_Sprite = value;
        }

        public float fillAmount
        {
            get => m_FillAmount;
            set => m_FillAmount = Mathf.Clamp01(value);
        }
    }

    public class Selectable : MonoBehaviour
    {
        [SerializeField] Graphic m_TargetGraphic;

        public Graphic targetGraphic
        {
            get => m_TargetGraphic;
            set => m_TargetGraphic = value;
        }
    }

    /// <summary>
    /// There is no minValue, maxValue or onValueChanged here, so setting value never notifies
    /// anyone, unlike Unity's Slider.
    /// </summary>
    public class Slider : Selectable
    {
        [SerializeField] float m_Value;

        // The default range of Unity's slider is 0..1.
        public float value
        {
            get => m_Value;
            set => m_Value = Mathf.Clamp01(value);
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get => m_OnClick;
            set => m_OnClick = value;
        }
    }
}
