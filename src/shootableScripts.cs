/*
 * Gives a prop or vehicle health that bullets wear down, with smoke at 50 or below. The wreck flag
 * lets only one ending run: a Player collision turns it into a physics object and pays
 * propskickScore, while health reaching 0 blasts it, pays propsBlastScore and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class shootableScripts : MonoBehaviour 
{
	/// <summary>
	/// Start resets this to 100; with the default damage of 5, ten hits start the smoke and twenty
	/// wreck it.
	/// </summary>
	public int health = 100;
	public int count = 0;
	public int damage=5;

	public int	propsBlastScore=100;
	public int	propskickScore=50;

	public GameObject audioObj;
	public GameObject gameplayCanvasManger;
	public  Transform gernatePosCar;
	public bool wreck;
	public bool smooking;
	public bool distroyableTruck;
	public Transform Player;
	public float speed;
	public GameObject Expolision;
	public Material wreckedMat;
	public Renderer rend;
	public Button pickingbtn;
	public Button throwbtn;
	public Text coinsText;
	public Text ScoreText;
	private AudioSource audioSource;
	public AudioClip hitSound;
	public AudioClip blastSound;
	public ParticleSystem smokeparticals;
	public ParticleSystem blastparticals;
	// Use this for initialization
	void Start () 
	{
		health = 100;
		wreck = false;
		smooking = false;
		rend = transform.GetChild(0).transform.GetComponent<Renderer>();

		audioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(health <= 50f)
		{
			startCarSmook();
		}
		if(health <= 0  && wreck == false ) 
		{

			// truckDestroy is scheduled only here, two seconds later; it hides the truck and
			// reports the objective complete.
			if(distroyableTruck)
			{
				Invoke("truckDestroy",2.0f);
			}
			count = count + 1;		

			wreck = true;
			thorwableObjectgunWreak ();
			startCarSmook();
		}
	}
	void truckDestroy()
	{
		CancelInvoke("truckDestroy");
		gameObject.SetActive(false);
		gameplayCanvasManger.GetComponent<GamePlayCanvasScript>().ObjectiveCompletefun();
	}

	void OnCollisionEnter(Collision colliderother)
	{
		Debug.Log("collider name : " + colliderother.gameObject.tag);

		if(colliderother.gameObject.tag.Equals("Player") && wreck == false)
		{
			wreck = true;
			thorwableObject();
		}

		if(colliderother.gameObject.tag.Equals("bullet"))
		{
			DamageCar(damage);
			audioSource.PlayOneShot(hitSound, 5);
		}
	}
	public void DamageCar(int damage)
	{
		// Damage applies only while health is positive, so the last hit can leave it below zero,
		// for example 3 - 5 = -2.
		if(health > 0 )
		{
			health -= damage;
		}

		if(health <= 50f)
		{
			startCarSmook();
		}

		if(health <= 0  && wreck == false ) 
		{
			count = count + 1;		
			wreck = true;
			thorwableObjectgunWreak ();

		}
	}

	public void startCarSmook()
	{
		// The flag starts the smoke once, even though Update calls this every frame at 50 or
		// below.
		if(smooking == false)
		{
			Debug.Log("smooking");
			smokeparticals.Play();
			smooking = true;
		}
	}
	public void thorwableObject()
	{
		gameObject.AddComponent<Rigidbody>();
		Invoke("delayScoreAddkick",1.2f);
	}
	public void thorwableObjectgunWreak()
	{
		gameObject.AddComponent<Rigidbody>();
		audioSource.PlayOneShot(blastSound, 1);
		blastparticals.Play();
		rend.material = wreckedMat;
		// Cash is paid 1.2 seconds later, before the five-second Destroy removes the object.
		Invoke("delayScoreAddgun",1.2f);
		Destroy(gameObject, 5);
	}
	public void delayScoreAddgun()
	{
		PlayerPrefs.SetFloat("cash", (PlayerPrefs.GetFloat("cash") + propsBlastScore));
		PlayerPrefs.Save();
	}
	public void delayScoreAddkick()
	{
		PlayerPrefs.SetFloat("cash", (PlayerPrefs.GetFloat("cash") + propskickScore));
		PlayerPrefs.Save();
	}
}
