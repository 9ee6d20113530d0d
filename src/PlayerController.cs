/*
 * Jumps on click, space or touch while the HUD is active. Landing on Ground allows the next jump,
 * and hitting a Barrier ends the game and plays a crash sound.
 */
using UnityEngine;

public class PlayerController: MonoBehaviour
{
    /// <summary>
    /// Set in Awake so Barrier can reach the player's score and position.
    /// </summary>
    public static PlayerController inst;
    public Rigidbody2D rd;
    public int score;
    public AudioSource aus;
    public AudioClip jump;
    public AudioClip[] collideSfxes;
    /// <summary>
    /// Set by Jump and cleared only when touching Ground, so the player cannot jump again in
    /// mid-air.
    /// </summary>
    private bool isJumping;

    void Awake()
    {
        inst = this;
    }
    // Update is called once per frame
    void Update()
    {
        Debug.Log(isJumping);
        if(GameController.inst.hud.activeInHierarchy && !isJumping){
            if(Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space) || Input.touchCount > 0){
                Jump();
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D col){
        if(col.collider.CompareTag("Barrier")){
            // Calls GameEnd only while the end screen is hidden, so repeated hits don't end the
            // game twice.
            if(!GameController.inst.end.activeInHierarchy){
                GameController.inst.GameEnd();
            }
            aus.PlayOneShot(collideSfxes[0]);
        }

        if(col.collider.CompareTag("Ground")){
            isJumping = false;
        }
    }

    private void Jump(){
        isJumping = true;
        rd.AddForce(Vector2.up * 250);
        aus.PlayOneShot(jump);
    }
}
