/*
 * Runs the boss conversation. Start shows an opening line with the saved player name, and each
 * click that cantClick allows shows the next of a fixed series of lines, replays the typewriter
 * effect and blocks clicks until it finishes. The click after the last line, or setting isSkip,
 * saves bossIsPlayed, plays the curtain and both StartTrigger NPC tweens and sets isEND. Half a
 * second later Update reactivates touch input, the boss opening and the HP UI, and destroys the
 * trigger and the story box.
 */
using UnityEngine;

public class FinalBossTalk : MonoBehaviour {
	
	public UILabel storyLabel;

	public TypewriterEffect storyLabelEffect;

	public GameObject storyBox;

	public GameObject nextTip;

	public UIPlayTween blackCurtain;


	private StartTrigger startTrigger;

	/// <summary>
	/// Values 0 to 9 pick the next line to show; 10 ends the talk.
	/// </summary>
	private int clickCount;

	private float t;

	private bool cantClick;

	private bool isEND;

	public bool isSkip;

	void OnClick()
	{
		if (cantClick == false) {
				
			if (clickCount == 0) {
				storyLabel.text = "你應該有很多問題想問吧？嗯？為甚麼我是人類？為甚麼會出現在這裡？又為什麼要這麼做？";
				clickCount = 1;
			} else if (clickCount == 1) {
				storyLabel.text = "其實我也是偶然發現這個平行星球的，地球那邊現在情況不樂觀，生態被人們大肆破壞，不用多加說明吧？";
				clickCount = 2;
			} else if (clickCount == 2) {
				storyLabel.text = "因為環境的變化，致使地球與這個星球之間的亞空間連動點不知怎麼，莫名其妙地被接上了，在你不知情的情況下";
				clickCount = 3;
			} else if (clickCount == 3) {
				storyLabel.text = "可能已經有更多的人莫名來到這了吧，看看你那又肥又醜的噁心綠色身體，再看看我，因為方舟傳遞時誤把這邊的人";
				clickCount = 4;
			} else if (clickCount == 4) {
				storyLabel.text = "當成了容器裝進了地球來的人類，不過運氣好的話就會以原本的姿態出現，就是如你所見我們的區別。";
				clickCount = 5;
			} else if (clickCount == 5) {
				storyLabel.text = "這怎麼樣？地球已經不堪居住了，要不要和我一起聯手改造這裡，成為人類的第二居所呢！很偉大的理想啊！";
				clickCount = 6;
			} else if (clickCount == 6) {
				storyLabel.text = "看看這裡的居民，又噁又醜，但是資源卻相當富足，環境幾乎都沒有被破壞，只要我們集結越來越多人，嘿嘿！";
				clickCount = 7;
			} else if (clickCount == 7) {
				storyLabel.text = "到時候看是要把他們當成奴隸，還是殺了都無所謂，一起建立我們的人類第二星球吧！";
				clickCount = 8;
			} else if (clickCount == 8) {
				storyLabel.text = "算了，我改變心意了，我還是不能接受和這種噁心外型的人一起共造帝國，我還是去找其他像我一樣的人吧。";
				clickCount = 9;
			} else if (clickCount == 9) {
				storyLabel.text = "至於你的話，既然都來到這了，我就用最盛大的「禮儀」招呼你吧，作為下地獄前的賀禮，哈哈哈！";
				clickCount = 10;
			} else if (clickCount == 10) {
				PlayerPrefs.SetInt("bossIsPlayed",1);
				blackCurtain.Play(true);
				startTrigger.npc01.Play(true);
				startTrigger.npc02.Play(true);
				isEND = true;
			}

			// Only while lines remain is the typewriter restarted and clicking locked; Update
			// releases the lock when the effect stops.
			if (isEND == false) {
				storyLabelEffect.ResetToBeginning();
				cantClick = true;
			}
		}
	}



	void Start ()
	{
		startTrigger = GameObject.Find("stageEvent/StartTrigger").GetComponent<StartTrigger>();


		storyLabel.text = "你還是來了啊？雖然一直在預料之中，不過真的出現在這裡還是值得褒獎一番呢。\n[00DD77]"+PlayerPrefs.GetString("playerName")+"[-]，你說是不是呢？";
		cantClick = true;
	}
	
	void Update ()
	{
		if (storyLabelEffect.isActive == false) {
			cantClick = false;
		}


		if (isEND) {
			t += Time.deltaTime;
			if(t >= .5f){
				t = 0;
				startTrigger.easyTouch.SetActive(true);
				startTrigger.bossOpening.SetActive(true);
				startTrigger.boss01HPUI.SetActive(true);
				Destroy(startTrigger.gameObject);
				Destroy(storyBox);
			}
		}

		if (cantClick == true) {
			nextTip.SetActive(false);
		} else {
			nextTip.SetActive(true);
		}


		// Skip takes the same ending path as clickCount 10 and clears isSkip so it runs once.
		if (isSkip) {
			PlayerPrefs.SetInt("bossIsPlayed",1);
			blackCurtain.Play(true);
			startTrigger.npc01.Play(true);
			startTrigger.npc02.Play(true);
			isEND = true;
			isSkip = false;
		}


	}
	




}
