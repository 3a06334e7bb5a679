/*
 * Runs a click-through dialog with the elder, using the PlayerPrefs value storyDialogPart (0 to 3)
 * to pick one of four scripted parts. Start puts the part's first line on storyLabel. Each
 * accepted OnClick shows the next line, with clickCount as the position. The click after the last
 * line sets storyDialogPartClose, plays the curtain and both NPC tweens, and sets isEND. cantClick
 * ties input to storyLabelEffect: Start and OnClick set it, and Update clears it once typing
 * stops, so a line cannot be skipped mid-typing.
 */
using UnityEngine;

public class HomeStory : MonoBehaviour
{
	public UILabel storyLabel;
	public TypewriterEffect storyLabelEffect;
	public GameObject storyBox, nextTip;
	public UIPlayTween blackCurtain;
	public Animation storyNPCAni;
	public UIPlayTween storyNPC;
	public UIPlayTween storyNPC2;

	/// <summary>
	/// Index of the line the next click shows within the current part; the line from Start comes
	/// before index 0. The closing step is at 9 for part 0, at 8 for part 1, and at 6 for parts 2
	/// and 3.
	/// </summary>
	private int clickCount;
	/// <summary>
	/// Seconds counted after isEND is set; storyBox is destroyed once this reaches 0.5.
	/// </summary>
	private float t;
	/// <summary>
	/// cantClick is true while the typewriter is still typing; isEND marks that the closing step
	/// has run.
	/// </summary>
	private bool cantClick,isEND;

	void OnClick ()
	{
		if(!cantClick){
		
	     // The four part checks are separate ifs, but OnClick never changes storyDialogPart, so at
	     // most one runs per click; a value outside 0 to 3 runs none and clickCount stays put.
	     if(PlayerPrefs.GetInt("storyDialogPart") == 0){
				if(clickCount ==0){
					storyLabel.text = "我知道你是透過[FF0000]方舟[-]進到這世界的人類，我記得你們人類叫那方舟是[FF0000]手機[-]沒錯吧？"; 
					clickCount = 1;
				}		
				else if(clickCount ==1){
					storyLabel.text = "經過我的魔法呼喚，改變了你們人類世界的某些因素，促使你透過[FF0000]方舟[-]來到這裡！簡單來說就是這樣。";  
					clickCount = 2;
				}
				else if(clickCount ==2){
					storyLabel.text = "或許你覺得很沒道理，不過沒關係，已經決定是你了！求求你拯救一下被你們人類所汙染的[FF0000]魔星[-]吧！";  
					clickCount = 3;
				}	
				else if(clickCount ==3){
					storyLabel.text = "別被這虛假的寧靜蒙蔽了雙眼，魔星現在完全不像樣！嗚嗚～我一個糟老頭活到這把年紀還要受這種苦難啊！";  
					clickCount = 4;
				}
				else if(clickCount ==4){
					storyLabel.text = "好了來說正經事吧。\n相信剛剛的夢讓你對於魔星的狀況也有點了解了吧？魔星現在正處於水深火熱之中啊！";  
					clickCount = 5;
				}
				else if(clickCount ==5){
					storyLabel.text = "這一切都要怪你們人類＄％＆＃＆＃＄％＆＃＄％＄％＃％＊＊～\n嗚嗚，好慘啊！我一個糟老頭...";  
					clickCount = 6;
				}
				else if(clickCount ==6){
					// The stored playerName is wrapped in a color tag closed by [-], the same
					// label markup the [FF0000] highlights use.
					storyLabel.text = "對不起，我失態了。\n[00DD77]"+PlayerPrefs.GetString("playerName")+"[-]，我已經替你準備好一場[FF0000]試煉[-]了，如果你能通過考驗，你就能獲得拯救世界的資格！";  
					clickCount = 7;
				}
				else if(clickCount ==7){
					storyLabel.text = "什麼？你說你不想？那你滾出魔星啊！\n咳咳咳咳，我的意思是說，既然你都已經接受我的召喚而來了，那就好人當到底吧！";  
					clickCount = 8;
				}
				else if(clickCount ==8){
					storyLabel.text = "好了，廢話不多說了！\n現在請你到左下方的小島，名為[FF0000]傳授之地[-]的地方，接受試煉吧！"; 
					clickCount = 9;
				}	
				else if(clickCount ==9){
					// UITween.Start checks storyDialogPartClose = 1 to destroy the dialog, button
					// block and NPC on later loads of the scene.
					PlayerPrefs.SetInt("storyDialogPartClose",1);
					blackCurtain.Play(true);
					storyNPC.Play(true);
					storyNPC2.Play(true);
					// isEND starts the storyBox removal timer in Update and stops the typewriter
					// restart below.
					isEND = true;
				}
			}			
			
	     if(PlayerPrefs.GetInt("storyDialogPart") == 1){
				if(clickCount ==0){
					storyLabel.text = "果然沒錯啊！[00DD77]"+PlayerPrefs.GetString("playerName")+"[-]！你就是我要找的人啊！在你之前已經有500位角之聲的勇士被傳授之地的聖靈給刷掉了。";   
					clickCount = 1;
				}	
				else if(clickCount ==1){
					storyLabel.text = "雖然對你來說很莫名其妙，不過我們也只能將對抗[FF0000]夏巴[-]這重責大任交給你了，既然無法推辭，那就全力面對吧！";   
					clickCount = 2;
				}	
				else if(clickCount ==2){
					storyLabel.text = "甚麼？你說你累了？想睡覺？沒關係，你可以關掉遊戲回到人類世界休息好之後再來拯救我們。";   
					clickCount = 3;
				}	
				else if(clickCount ==3){
					storyLabel.text = "反正你關掉之後我們的時間就暫停了，哈哈哈哈！\n不不不我們現在可是愁雲慘霧啊！你盡早幫助我們也是幫助你自己啊！";   
					clickCount = 4;
				}	
				else if(clickCount ==4){
					storyLabel.text = "廢話不多說了，進入[FF0000]夏巴的領域[-]是很廢神的，需要消耗[FF0000]體力[-]，如果[FF0000]體力[-]消耗光了可以透過打擊[FF0000]魔樹[-]恢復[FF0000]體力[-]。";   
					clickCount = 5;
				}				
				else if(clickCount ==5){
					storyLabel.text = "當然你若不想要藉由[FF0000]魔樹[-]來恢復，每經過人類世界[FF0000]1分鐘[-]也能恢復[FF0000]1體力[-]，就算你回到人類那裏也是可以的。";   
					clickCount = 6;
				}	
				else if(clickCount ==6){
					storyLabel.text = "另外每次提升能力之後，記得修練一下[FF0000]技能[-]，我會用[FF0000]閃爍[-]來提示你的，熟練了技能之後將會對你有很大的幫助！";   
					clickCount = 7;
				}	
				else if(clickCount ==7){
					storyLabel.text = "那就先這樣了！我還要去處理一些事情，[FF0000]迷走洞窟[-]的結界也已經開啟了，加油吧！[00DD77]"+PlayerPrefs.GetString("playerName")+"[-]。"; 
					clickCount = 8;
				}	
				else if(clickCount ==8){
					PlayerPrefs.SetInt("storyDialogPartClose",1);
					blackCurtain.Play(true);
					storyNPC.Play(true);
					storyNPC2.Play(true);
					isEND = true;
				}
			}
	     if(PlayerPrefs.GetInt("storyDialogPart") == 2){
				if(clickCount ==0){
					storyLabel.text = "小子，你真是厲害啊！\n看來選上你似乎不是巧合來著！魔星的其他居民們都為你振奮呢！";   
					clickCount = 1;
				}	
				else if(clickCount ==1){
					storyLabel.text = "不過雖然打倒了[FF0000]迷走洞窟[-]的頭目，但是[FF0000]迷走洞窟[-]內的[FF0000]夏巴[-]似乎沒有減少，又再度[FF0000]重生[-]的樣子啊！";   
					clickCount = 2;
				}	
				else if(clickCount ==2){
					storyLabel.text = "不過通往[FF0000]禁忌森林[-]的[FF0000]結界[-]倒是被打開了！\n在你準備好下一步的時候，可以利用一下[FF0000]迷走洞窟[-]那些怪物，鍛鍊一下自己！";   
					clickCount = 3;
				}	
				else if(clickCount ==3){
					storyLabel.text = "[FF0000]禁忌森林[-]充滿了被[FF0000]夏巴[-]控制的動物們，牠們平時雖然很親近魔族，但最近整個[FF0000]狂暴[-]了起來，非常危險！";   
					clickCount = 4;
				}	
				else if(clickCount ==4){
					storyLabel.text = "可要注意一下[FF0000]大毒蜂[-]啊！牠們會從遠處射出能量波襲擊，已經不少魔星的樵夫犧牲了！";   
					clickCount = 5;
				}	
				else if(clickCount ==5){
					storyLabel.text = "我這個空有知識的老頭，也只能這樣幫助你了！加油啊！剩下的就交給你了！勇士[00DD77]"+PlayerPrefs.GetString("playerName")+"[-]！";   
					clickCount = 6;
				}	
				else if(clickCount ==6){
					PlayerPrefs.SetInt("storyDialogPartClose",1);
					blackCurtain.Play(true);
					storyNPC.Play(true);
					storyNPC2.Play(true);
					isEND = true;
				}
			}
	     if(PlayerPrefs.GetInt("storyDialogPart") == 3){
				if(clickCount ==0){
					storyLabel.text = "[00DD77]"+PlayerPrefs.GetString("playerName")+"[-]！！！你太厲害了吧？\n[FF0000]大毒蜂后[-]本來是很善良的，謝謝你把他從[FF0000]夏巴[-]的控制中解救出來！接下來．．．";   
					clickCount = 1;
				}	
				else if(clickCount ==1){
					storyLabel.text = "就不是像之前的幾個[FF0000]夏巴[-]那麼容易了，接下來要面對的是夏巴源體，據說源體的操控者像你們那個世界的人。";   
					clickCount = 2;
				}	
				else if(clickCount ==2){
					storyLabel.text = "或許你很訝異，但不論是什麼樣的世界，都有好的人與壞的人，如果你見到他，試著請他回心轉意吧！";   
					clickCount = 3;
				}	
				else if(clickCount ==3){
					storyLabel.text = "當然如果他不願意的話，到時候還請[00DD77]"+PlayerPrefs.GetString("playerName")+"[-]，你一定不要忘了你搭乘方舟來這裡的目的！謝謝你。";   
					clickCount = 4;
				}	
				else if(clickCount ==4){
					storyLabel.text = "另外[FF0000]試煉之星[-]的結界也同時打開了，那是個可以將方舟再次讓魔星與你們人類世界連接的場所，前提是你要擁有[FF0000]召喚卡[-]。";   
					clickCount = 5;
				}	
				else if(clickCount ==5){
					storyLabel.text = "到了這裡我也沒有什麼可以教導你了，只能祝你順利，並希望我們視同一陣線的，加油！再次謝謝你！";   
					clickCount = 6;
				}	
				else if(clickCount ==6){
					PlayerPrefs.SetInt("storyDialogPartClose",1);
					blackCurtain.Play(true);
					storyNPC.Play(true);
					storyNPC2.Play(true);
					isEND = true;
				}
			}
			
			// After a new line, restart the typewriter on it and lock input until it finishes; on
			// the closing click isEND skips this, so clicks are not locked.
			if(isEND==false){
				storyLabelEffect.ResetToBeginning();
				cantClick = true;
			}
		}
	}
	
	void Start()
	{
	     if(PlayerPrefs.GetInt("storyDialogPart") == 0){
			storyLabel.text = "喂！[00DD77]"+PlayerPrefs.GetString("playerName")+"[-]就是叫你！在看哪啊？我是[FF0000]角之聲[-]的[FF0000]長老[-]，今天應該是你第一次見到我對吧？";   
		}
		
	     if(PlayerPrefs.GetInt("storyDialogPart") == 1){
			storyLabel.text = "不會吧？你真的通過測驗了嗎！天啊！我終於等到了！我終於等到了啊！";   
		}
	
	     if(PlayerPrefs.GetInt("storyDialogPart") == 2){
			storyLabel.text = "剛剛一陣天搖地動我以為發生甚麼事了，[FF0000]禁忌森林[-]的上空突然大量的[FF0000]黑色物質[-]瞬間消失，[FF0000]迷走洞窟[-]也發出了奇異的光芒。";   
		}
		
	     if(PlayerPrefs.GetInt("storyDialogPart") == 3){
			storyLabel.text = "剛剛[FF0000]禁忌森林[-]發出一陣光芒，我就知道你又成功了！現在[FF0000]墮落火山[-]的結界也被打開了！";   
		}
		// The opening line is typed as well, so the first click waits for it.
		cantClick = true;
	}

	void Update ()
	{
		// Checked every frame, so input unlocks on the first frame after typing ends.
		if(!storyLabelEffect.isActive){
			cantClick = false;
		}
		
		if(isEND){
			t += Time.deltaTime;
			if(t >=0.5f){
				t=0;
				Destroy(storyBox);
			}
		}
		if(storyNPCAni!=null){
			// Forces every clip on the NPC's Animation to half speed, reapplied each frame.
			foreach(AnimationState aS in storyNPCAni){
				aS.speed = 0.5f;
			}
			// While a line is typing, the NPC speaks and nextTip hides; otherwise it idles and
			// nextTip shows. CrossFade blends only when switching from the other clip; otherwise
			// Play starts or keeps the target clip.
			if(cantClick){
				nextTip.SetActive(false);
				if(storyNPCAni.IsPlaying("elderIdle")){
					storyNPCAni.CrossFade("elderSpeak");
				}else{
					storyNPCAni.Play("elderSpeak");
				}
			}else{
				nextTip.SetActive(true);
				if(storyNPCAni.IsPlaying("elderSpeak")){
					storyNPCAni.CrossFade("elderIdle");
				}else{
					storyNPCAni.Play("elderIdle");
				}	
			}		
		}
	}
}
