/*
 * Cycles the renderer material's _Color and _TintColor, whichever the shader has, through Colors,
 * blending each neighbouring pair over ChangeInterval seconds and wrapping from the last colour
 * back to the first.
 */
using UnityEngine;

public class ColorChange : MonoBehaviour
{
    public Color[] Colors = new Color[0];
    public float ChangeInterval = 1.0f;
    private int m_iCurrentIndex = 0;
    private float m_fIntervalTime = 0.0f;
    
    private bool m_bHaveColor = false;
    private bool m_bHaveTintColor = false;
    private Renderer m_Render;

    void Start()
    {
        m_iCurrentIndex = 0;
        m_fIntervalTime = 0;
        m_Render = gameObject.GetComponent<Renderer>();
        if (m_Render != null)
        {
            m_bHaveColor = m_Render.material.HasProperty("_Color");
            m_bHaveTintColor = m_Render.material.HasProperty("_TintColor");
            if (m_bHaveColor)
            {
                // Colors needs at least one entry: an empty array throws here and in Update.
                // Reading Renderer.material gives this object its own material instance.
                m_Render.material.SetVector("_Color", Colors[0]);
            }
            if (m_bHaveTintColor)
            {
                m_Render.material.SetVector("_TintColor", Colors[0]);
            }
        }
    }

    void Update()
    {
        // Example: with three colours, an interval of 1 and index 4 at 0.25 seconds, the colour
        // blends a quarter of the way from Colors[1] to Colors[2].
        Color destColor = Color.Lerp(Colors[m_iCurrentIndex % Colors.Length], Colors[(m_iCurrentIndex + 1) % Colors.Length], m_fIntervalTime / ChangeInterval);

        if (m_Render != null)
        {
            // The property checks are repeated each frame, so a shader swapped at runtime is
            // picked up.
            m_bHaveColor = m_Render.material.HasProperty("_Color");
            m_bHaveTintColor = m_Render.material.HasProperty("_TintColor");
            if (m_bHaveColor)
            {
                m_Render.material.SetVector("_Color", destColor);
            }

            if (m_bHaveTintColor)
            {
                m_Render.material.SetVector("_TintColor", destColor);
            }
        }
        
        m_fIntervalTime += Time.deltaTime;
        if (m_fIntervalTime >= ChangeInterval)
        {
            // Resetting to zero drops the overshoot past the interval; the index keeps growing,
            // and the modulo in the blend keeps it inside the array.
            m_fIntervalTime = 0;
            m_iCurrentIndex++;
        }
    }
}
