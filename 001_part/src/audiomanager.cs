/*
 * Plays the game's sound effects through one AudioSource with PlayOneShot, so clips can overlap.
 * Fixed clips each have their own method. The shot, slide, 10 and drop groups pick one of their
 * clips at random, using Random.Range from 1 up to the group's MAX field. Other components find
 * this object on the Main Camera and call these methods when coins land, drop, are won or are
 * lost. Every play call needs Start to have set SFXCHANNEL first.
 */
using UnityEngine;

[System.Serializable]
public class audiomanager : MonoBehaviour
{
	public AudioSource SFXCHANNEL;
	public AudioClip random20;
	public AudioClip random50;
	public AudioClip random100;
	
	public AudioClip loseacoin;
	public AudioClip chaching;
	public AudioClip highcollect;
	
	public AudioClip move1;
	public AudioClip move2;
	
	public int randomMAX;
	public int randomCHOICE;	
	public AudioClip randomShot1;
	public AudioClip randomShot2;
	public AudioClip randomShot3;
	public AudioClip randomShot4;
	public AudioClip randomShot5;
	public AudioClip randomShot6;
	public AudioClip randomShot7;
	public AudioClip randomShot8;
	
	public int randomslideMAX;
	public int randomslideCHOICE;	
	public AudioClip randomSlide1;
	public AudioClip randomSlide2;
	public AudioClip randomSlide3;
	public AudioClip randomSlide4;	
	
	public int random10MAX;
	public int random10CHOICE;	
	public AudioClip random101;
	public AudioClip random102;
	public AudioClip random103;
	public AudioClip random104;
	
	public int randomdropMAX;
	public int randomdropCHOICE;	
	public AudioClip randomdrop1;
	public AudioClip randomdrop2;
	public AudioClip randomdrop3;
	public AudioClip randomdrop4;	
	
	/// <summary>
	/// Values saved on the component in the scene replace these defaults after construction. Each
	/// MAX is an exclusive bound: 9 gives choices 1 to 8, one per shot clip, and 5 gives 1 to 4 for
	/// each four-clip group.
	/// </summary>
	public audiomanager()
	{
		randomMAX=9;
		randomCHOICE=1;		
		
		randomslideMAX=5;
		randomslideCHOICE=1;
		
		random10MAX=5;
		random10CHOICE=1;
		
		randomdropMAX=5;
		randomdropCHOICE=1;
	}

	/// <summary>
	/// Replaces any SFXCHANNEL set in the inspector with the AudioSource on this same object, so
	/// the play calls need one to be present here.
	/// </summary>
	public virtual void Start ()
	{
		SFXCHANNEL = this.GetComponent<AudioSource>();
	}
	
	/// <summary>
	/// PLAY20, PLAY50 and PLAY100 are the milestone sounds slidesound plays on every 25th, 50th and
	/// 100th won coin; starcontroller also uses PLAY100 for a collected star.
	/// </summary>
	public virtual void PLAY20 ()
	{
		SFXCHANNEL.PlayOneShot(random20);
	}

	public virtual void PLAY50 ()
	{
		SFXCHANNEL.PlayOneShot(random50);
	}	
	
	public virtual void PLAY100 ()
	{
		SFXCHANNEL.PlayOneShot(random100);
	}	
	
	/// <summary>
	/// Called by coincontroller when a coin leaves the board outside the x range -1 to 1.
	/// </summary>
	public virtual void PLAYLOSECOIN ()
	{
		SFXCHANNEL.PlayOneShot(loseacoin);
	}	
	
	public virtual void PLAYCHACHING ()
	{
		SFXCHANNEL.PlayOneShot(chaching);
	}	
	
	public virtual void PLAYHIGHESTCOLLECT ()
	{
		SFXCHANNEL.PlayOneShot(highcollect);
	}	
	
	public virtual void PLAYMOVE1 ()
	{
		SFXCHANNEL.PlayOneShot(move1);
	}	
	
	public virtual void PLAYMOVE2 ()
	{
		SFXCHANNEL.PlayOneShot(move2);
	}	
	
	public virtual void playShot1 ()
	{
		SFXCHANNEL.PlayOneShot(randomShot1);
	}
	
	public virtual void playShot2 ()
	{
		SFXCHANNEL.PlayOneShot(randomShot2);
	}
	
	public virtual void playShot3 ()
	{
		SFXCHANNEL.PlayOneShot(randomShot3);
	}
	
	public virtual void playShot4 ()
	{
		SFXCHANNEL.PlayOneShot(randomShot4);
	}
	
	public virtual void playShot5 ()
	{
		SFXCHANNEL.PlayOneShot(randomShot5);
	}
	
	public virtual void playShot6 ()
	{
		SFXCHANNEL.PlayOneShot(randomShot6);
	}
	
	public virtual void playShot7 ()
	{
		SFXCHANNEL.PlayOneShot(randomShot7);
	}
	
	public virtual void playShot8 ()
	{
		SFXCHANNEL.PlayOneShot(randomShot8);
	}	

	/// <summary>
	/// Random.Range with ints excludes its upper bound, so randomMAX 9 yields 1 to 8. A randomMAX
	/// above 9 gives values that match no branch, and that call plays nothing.
	/// </summary>
	public virtual void PLAYRANDOMSHOT ()
	{
		randomCHOICE=UnityEngine.Random.Range(1,randomMAX);
		if(randomCHOICE==1) playShot1();
		else if(randomCHOICE==2) playShot2();
		else if(randomCHOICE==3) playShot3();
		else if(randomCHOICE==4) playShot4();
		else if(randomCHOICE==5) playShot5();
		else if(randomCHOICE==6) playShot6();
		else if(randomCHOICE==7) playShot7();
		else if(randomCHOICE==8) playShot8();		
	}	
	
	public virtual void playSlide1 ()
	{
		SFXCHANNEL.PlayOneShot(randomSlide1);
	}
	
	public virtual void playSlide2 ()
	{
		SFXCHANNEL.PlayOneShot(randomSlide2);
	}
	
	public virtual void playSlide3 ()
	{
		SFXCHANNEL.PlayOneShot(randomSlide3);
	}
	
	public virtual void playSlide4 ()
	{
		SFXCHANNEL.PlayOneShot(randomSlide4);
	}	

	/// <summary>
	/// Same pattern, with randomslideMAX 5 giving 1 to 4; slidesound calls it while its throttle
	/// counter is below 10.
	/// </summary>
	public virtual void PLAYRANDOMSLIDE ()
	{
		randomslideCHOICE=UnityEngine.Random.Range(1,randomslideMAX);
		if(randomslideCHOICE==1) playSlide1();
		else if(randomslideCHOICE==2) playSlide2();
		else if(randomslideCHOICE==3) playSlide3();
		else if(randomslideCHOICE==4) playSlide4();
	}	
	
	public virtual void play101 ()
	{
		SFXCHANNEL.PlayOneShot(random101);
	}
	
	public virtual void play102 ()
	{
		SFXCHANNEL.PlayOneShot(random102);
	}
	
	public virtual void play103 ()
	{
		SFXCHANNEL.PlayOneShot(random103);
	}
	
	public virtual void play104()
	{
		SFXCHANNEL.PlayOneShot(random104);
	}	

	/// <summary>
	/// Picks one of four clips the same way; slidesound plays it on every 10th won coin.
	/// </summary>
	public virtual void PLAYRANDOM10 ()
	{
		random10CHOICE=UnityEngine.Random.Range(1,random10MAX);
		if(random10CHOICE==1) play101();
		else if(random10CHOICE==2) play102();
		else if(random10CHOICE==3) play103();
		else if(random10CHOICE==4) play104();
	}

	public virtual void playdrop1 ()
	{
		SFXCHANNEL.PlayOneShot(randomdrop1);
	}
	
	public virtual void playdrop2 ()
	{
		SFXCHANNEL.PlayOneShot(randomdrop2);
	}
	
	public virtual void playdrop3 ()
	{
		SFXCHANNEL.PlayOneShot(randomdrop3);
	}
	
	public virtual void playdrop4 ()
	{
		SFXCHANNEL.PlayOneShot(randomdrop4);
	}	

	/// <summary>
	/// Picks one of four drop clips the same way; coindeposit calls it each time it spawns a coin.
	/// </summary>
	public virtual void PLAYRANDOMDROP()
	{
		randomdropCHOICE=UnityEngine.Random.Range(1,randomdropMAX);
		if(randomdropCHOICE==1) playdrop1();
		else if(randomdropCHOICE==2) playdrop2();
		else if(randomdropCHOICE==3) playdrop3();
		else if(randomdropCHOICE==4) playdrop4();
	}

	public virtual void Main () 	
	{
		
	}
}
