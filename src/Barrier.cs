/*
 * Moves the barrier in a straight line to targetX over time seconds and then destroys it. On the
 * first frame the player's x passes the barrier's x, it gives one point.
 */
using UnityEngine;
using DG.Tweening;

public class Barrier : MonoBehaviour
{
    public float time;
    public float targetX;

    /// <summary>
    /// Makes sure each barrier scores at most once.
    /// </summary>
    private bool isNeedAddScore = true;
    // Start is called before the first frame update
    void Start()
    {
        transform.DOMoveX(targetX, time)
        .SetEase(Ease.Linear)
        .OnComplete(() =>
        {
            Destroy(gameObject);
        })
        .OnUpdate(() => {
            if (isNeedAddScore)
            {
                if (PlayerController.inst.transform.position.x > transform.position.x)
                {
                    isNeedAddScore = false;
                    PlayerController.inst.score++;
                    GameController.inst.RefreshScore();
                }
            }
        });
    }
}
