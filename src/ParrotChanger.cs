/*
 * Changes a parrot that hits this object and launches it out. A hit turns this collider off and
 * TopCollider on, applies the first ChangesList entry, then pushes along ComingOutDirection.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParrotChanger : MonoBehaviour {
    public Direction ComingOutDirection;
    public List<ParrotChanges> ChangesList;
    public GameObject TopCollider;

    // Update is called once per frame
    void Update () {
        // Runs every frame, so a collider turned off by a hit stays off only until the next
        // Update.
        this.gameObject.GetComponent<Collider2D> ().enabled = true;

    }
    public void OnCollisionEnter2D (Collision2D collision) {
        this.gameObject.GetComponent<Collider2D> ().enabled = false;
        TopCollider.GetComponent<Collider2D> ().enabled = true;
        collision.gameObject.GetComponent<Parrot> ().ChangeParrot (ChangesList[0]);
        switch (ComingOutDirection) {
            case Direction.Bot:

                // The 100 calls of 500 add up to 50000 downward. Left and Right work the same way,
                // and other directions get no push.
                for (int i = 0; i < 100; i++) {
                    collision.gameObject.GetComponent<Rigidbody2D> ().AddForce (Vector2.down * 500);
                }
                break;
            case Direction.Left:

                for (int i = 0; i < 100; i++) {
                    collision.gameObject.GetComponent<Rigidbody2D> ().AddForce (Vector2.left * 500);
                }
                break;
            case Direction.Right:

                for (int i = 0; i < 100; i++) {
                    collision.gameObject.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 500);
                }
                break;
        }

    }



}
