/*
 * Drifts its GameObject around a rectangle in local space, moving in straight lines toward random
 * points on the borders. Each leg reaches its target point within a random time. On touching a
 * left or right border it picks a target on the top or bottom, and on touching the top or bottom
 * it picks one on the left or right.
 */
using System;
using UnityEngine;

public class ForegroundRandom : MonoBehaviour
{
    private bool isInit = false;
    private Vector2 current;
    private Vector2 target;
    private Vector2 velocity;

    public float minX = -50;
    public float maxX = 50;
    public float minY = -50;
    public float maxY = 50;
    public float minTime = 1.5f;
    public float maxTime = 4;

    private void Awake()
    {
        init();
    }

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        // Starts at the (minX, minY) corner and heads for a random point on either the maxX edge
        // or the maxY edge.
        current = new Vector2(minX, minY);
        if (isRandomMin())
        {
            target = new Vector2(maxX, UnityEngine.Random.Range(minY, maxY));
        }
        else
        {
            target = new Vector2(UnityEngine.Random.Range(minX, maxX), maxY);
        }
        updateVelocity();
        updatePosition();
    }

    private void Update()
    {
        current += Time.deltaTime * velocity;
        // Clamping snaps an overshooting coordinate exactly onto the bound, which lets
        // tryUpdateTarget detect arrival by equality.
        current = new Vector2(Math.Max(minX, Math.Min(maxX, current.x)), Math.Max(minY, Math.Min(maxY, current.y)));
        tryUpdateTarget();
        updatePosition();
    }

    private void tryUpdateTarget()
    {
        if (current.x == minX || current.x == maxX)
        {
            target = new Vector2(UnityEngine.Random.Range(minX, maxX), isRandomMin() ? minY : maxY);
            updateVelocity();
        }
        else if (current.y == minY || current.y == maxY)
        {
            target = new Vector2(isRandomMin() ? minX : maxX, UnityEngine.Random.Range(minY, maxY));
            updateVelocity();
        }
    }

    private void updateVelocity()
    {
        float time = UnityEngine.Random.Range(minTime, maxTime);
        // The velocity covers the whole gap in the chosen time: going from (-50, -50) to (50, 10)
        // over 2 seconds gives (50, 30) units per second.
        velocity = (target - current) / time;
    }

    private void updatePosition()
    {
        transform.localPosition = new Vector3(current.x, current.y);
    }

    private bool isRandomMin()
    {
        int result = UnityEngine.Random.Range(0, 100);
        return result < 50;
    }
}
