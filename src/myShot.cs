/*
 * Moves a player shot forward along z and handles its first trigger contact, updating menu's
 * static score, lives and kill counters. Hitting an alien shot destroys both. An alien dies on the
 * third hit and gets a fire effect on each of the first two. Crossing a 5000-point mark below
 * 11000 grants a life.
 */
using UnityEngine;

public class myShot : MonoBehaviour {
    public GameObject killShip;
    public GameObject shotOnShot;
    private int bonus;
    public GameObject littleShip;
    public float shotSpeed;
    private int tmpScore;
    private bool bulletUSed;
    private GameObject tmp;

	// Use this for initialization
	void Start () {
             
	}
    void endShot() {
		Destroy (this.gameObject);
	}

    // Update is called once per frame
    void Update () {
        // Moves shotSpeed units per second and removes the shot beyond z 35.
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + shotSpeed * Time.deltaTime);
        if (transform.position.z > 35)
            Destroy(gameObject);
    }

    void OnTriggerEnter(Collider coll){
        // Only the first contact counts. After a non-alien contact the shot keeps flying but has
        // no further effect.
        if (bulletUSed)
            return;
        bulletUSed = true;
        tmpScore = menu.score;
        // Matches the clone name of the alien shot prefab.
        if (coll.gameObject.name == "alienShot(Clone)")
        {
            menu.score += 1;
            Destroy((GameObject)Instantiate(shotOnShot, coll.gameObject.transform.position, transform.rotation),0.8f);
            Destroy(coll.transform.gameObject);
            Destroy(this.gameObject);
            return;
        }
        if (coll.tag != "alien")
            return;
        coll.GetComponent<alien>().hits += 1;
        if (coll.GetComponent<alien>().hits > 2)
        { //dies
            Destroy((GameObject)Instantiate(killShip, coll.gameObject.transform.position, transform.rotation),0.6f);
            coll.gameObject.GetComponent<alien>().live = false;
            // A dead alien is moved out of play rather than destroyed.
            coll.gameObject.transform.position = new Vector2(-10, -10);
            menu.aliensKilled++;
            menu.aliensLeft--;
            // Random.Range(1, 5) gives 1 to 4, so a kill during a dive has a 1 in 4 chance of a
            // bonus of 250, 500 or 750.
            if (coll.GetComponent<alien>().dive && Random.Range(1, 5) == 1)
            { //bonus dancing gui
                bonus = Random.Range(1, 4);
                Destroy(Instantiate(Resources.Load("bonus" + bonus), transform.position, Quaternion.Euler(0, 0, 0)),0.5f);
                menu.score += bonus * 250;
            }
            else
                menu.score += 35;
        }
        else
        { //wounded
            menu.score += 5;
            if (coll.GetComponent<alien>().hits == 1)
                tmp = (GameObject)Instantiate(Resources.Load("fire"), new Vector3(coll.transform.position.x - 0.6f, coll.transform.position.y + 0.2f, coll.transform.position.z), Quaternion.Euler(270, 0, 0));
            else
                tmp = (GameObject)Instantiate(Resources.Load("fire"), new Vector3(coll.transform.position.x + 0.6f, coll.transform.position.y + 0.2f, coll.transform.position.z), Quaternion.Euler(270, 0, 0));
            tmp.transform.parent = coll.transform;
        }
        if (coll.gameObject.GetComponent<alien>().dive)
            menu.score += 70;
        // Compares 5000-point bands before and after this hit. For example, going from 4990 to
        // 5025 changes the band from 0 to 1 and grants a life; the 11000 cap allows only the 5000
        // and 10000 marks.
        if (tmpScore / 5000 != menu.score / 5000 && menu.score < 11000)
        {
            menu.lives += 1;
            if (menu.score < 10000)
                Instantiate(Resources.Load("littleShip"), new Vector3(2.5f, 10, -2), Quaternion.Euler(0, 0, 0));
            else
                Instantiate(Resources.Load("littleShip"), new Vector3(2.1f, 10, -2), Quaternion.Euler(0, 0, 0));
            Destroy(Instantiate(Resources.Load("bonusSound", typeof(GameObject))),1f);
        }
        menu.scoreText.text = "Score " + menu.score;
        Destroy(this.gameObject);
    }
}
