/*
 * Scrolls this object's texture vertically each frame; the offset is game time times scrollSpeed,
 * so at 2 seconds it is 21.
 */
using UnityEngine;

public class skymove : MonoBehaviour
{

    public float scrollSpeed = 10.5f;
    public Renderer renderer;

    void Start()
    {
         renderer = GetComponent<Renderer>();
    }

    void Update()
    {
        float time = Time.time * scrollSpeed;
        renderer.material.mainTextureOffset = new Vector2(0, time);
    }
}
