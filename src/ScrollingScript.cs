using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Frustum test for a renderer's world bounds, used to find background tiles that have scrolled
/// fully off screen.
/// </summary>
public static class RendererExtensions
{
    public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
    {
        var planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }
}
/// <summary>
/// Moves this layer each frame at speed times direction in units per second, and can move the main
/// camera with it. If looping, it recycles child sprites to form an endless horizontal strip.
/// </summary>
public class ScrollingScript : MonoBehaviour
{

    /// <summary>
    /// Components are multiplied pairwise: the defaults give (10 * -1, 10 * 0) = 10 units per
    /// second to the left.
    /// </summary>
    public Vector2 speed = new Vector2(10, 10);
    public Vector2 direction = new Vector2(-1, 0);
    public bool isLinkedToCamera = false;
    public bool isLooping = false;
    /// <summary>
    /// Filled only when isLooping; Update touches it only under the same flag.
    /// </summary>
    List<SpriteRenderer> backgroundPart;
    // Start is called before the first frame update
    void Start()
    {
        // For infinite background only
        if (isLooping)
        {
            // Get all the children of the layer with a SpriteRenderer
            backgroundPart = new List<SpriteRenderer>();

            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                SpriteRenderer r = child.GetComponent<SpriteRenderer>();

                // Add only the children with a renderer
                if (r != null)
                {
                    backgroundPart.Add(r);
                }
            }

            // Sort by position.
            // Note: Get the children from left to right.
            // We would need to add a few conditions to handle
            // all the possible scrolling directions.
            backgroundPart = backgroundPart.OrderBy(
              t => t.transform.position.x
            ).ToList();
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Movement
        Vector3 movement = new Vector3(
          speed.x * direction.x,
          speed.y * direction.y,
          0);

        // Time.deltaTime makes speed frame-rate independent. At 60 fps the default moves 10/60,
        // about 0.167 units, each frame.
        movement *= Time.deltaTime;
        transform.Translate(movement);

        // Move the camera
        if (isLinkedToCamera)
        {
            // Moving the camera by the same amount keeps this layer fixed on screen while other
            // layers appear to scroll.
            Camera.main.transform.Translate(movement);
        }

        // Loop
        if (isLooping)
        {
            // Get the first object.
            // The list is ordered from left (x position) to right.
            SpriteRenderer firstChild = backgroundPart.FirstOrDefault();

            // A layer without sprite children has an empty list, and looping is skipped.
            if (firstChild != null)
            {
                // Check if the child is already (partly) before the camera.
                // We test the position first because the IsVisibleFrom
                // method is a bit heavier to execute.
                if (firstChild.transform.position.x < Camera.main.transform.position.x)
                {
                    // If the child is already on the left of the camera,
                    // we test if it's completely outside and needs to be
                    // recycled.
                    if (firstChild.IsVisibleFrom(Camera.main) == false)
                    {
                        // Get the last child position.
                        SpriteRenderer lastChild = backgroundPart.LastOrDefault();

                        // The tile is placed one full width past the last tile. Tiles of equal
                        // width stay seamless: last at x = 20 with width 10 puts the recycled tile
                        // at x = 30.
                        Vector3 lastPosition = lastChild.transform.position;
                        Vector3 lastSize = (lastChild.bounds.max - lastChild.bounds.min);

                        // Set the position of the recyled one to be AFTER
                        // the last child.
                        // Note: Only work for horizontal scrolling currently.
                        firstChild.transform.position = new Vector3(lastPosition.x + lastSize.x, firstChild.transform.position.y, firstChild.transform.position.z);

                        // Set the recycled child to the last position
                        // of the backgroundPart list.
                        backgroundPart.Remove(firstChild);
                        // Moving the tile to the end keeps the list in left-to-right order, so the
                        // next leftmost tile is always element 0.
                        backgroundPart.Add(firstChild);
                    }
                }
            }
        }
    }
}
