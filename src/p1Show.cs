/*
 * Drives a four-hit attack combo on this object's Animation. Attack sets comboSwitch to an odd
 * request value based on the clip now playing. AttackCombo, run from Update, plays the next clip
 * once the current one ends and moves comboSwitch to the following even value, or back to 0 if no
 * request came. Update falls back to p1Idle when none of the listed clips is playing.
 */
using UnityEngine;

public class p1Show : MonoBehaviour
{
	private float atkButtonTime;
	private int comboSwitch;

	void Update ()
	{
		if(!this.GetComponent<Animation>().IsPlaying("p1Atk00") && !this.GetComponent<Animation>().IsPlaying("p1Atk01") && !this.GetComponent<Animation>().IsPlaying("p1Atk02") && !this.GetComponent<Animation>().IsPlaying("p1Atk03") && !this.GetComponent<Animation>().IsPlaying("p1Move") && !this.GetComponent<Animation>().IsPlaying("p1Skill3") ){
			this.GetComponent<Animation>().Play("p1Idle");			
		}
		AttackCombo();
		// atkButtonTime counts frames: after Attack sets it to 1, it climbs each Update and resets
		// at 11, so further presses are ignored for about 10 frames.
		if(atkButtonTime!=0){
			atkButtonTime++;
			if(atkButtonTime>=11){
				atkButtonTime=0;
			}
		}
	}
	
	void AttackCombo ()
	{
		if(comboSwitch!=0){


			// Trace: a press at idle gives 1, which plays p1Atk00 and becomes 2. A press during
			// p1Atk00 sets 3, which waits for it to end and plays p1Atk01 (becoming 4). If 2 sees
			// p1Atk00 end with no press, it resets to 0.
			if(comboSwitch==1){//一段
				this.GetComponent<Animation>().Play("p1Atk00");
				comboSwitch++;

				// Each hit sets musicControl.mCall to 3 and adds one to treeCombo.treeComboValue.
				musicControl.mCall = 3;
				treeCombo.treeComboValue ++;
			}

			
			if(comboSwitch==3 && !this.GetComponent<Animation>().IsPlaying("p1Atk00") ){//二段
				this.GetComponent<Animation>().Play("p1Atk01");
				comboSwitch++;

				musicControl.mCall = 3;
				treeCombo.treeComboValue ++;
			}else if(comboSwitch==2 && !this.GetComponent<Animation>().IsPlaying("p1Atk00")){
				comboSwitch=0;
			}

			
			if(comboSwitch==5 && !this.GetComponent<Animation>().IsPlaying("p1Atk01") ){//三段
				this.GetComponent<Animation>().Play("p1Atk02");
				comboSwitch++;

				musicControl.mCall = 3;
				treeCombo.treeComboValue ++;
			}else if(comboSwitch==4 && !this.GetComponent<Animation>().IsPlaying("p1Atk01")){
				comboSwitch=0;
			}
			

			if(comboSwitch==7 && !this.GetComponent<Animation>().IsPlaying("p1Atk02") ){//四段
				this.GetComponent<Animation>().Play("p1Atk03");
				comboSwitch++;

				musicControl.mCall = 3;
				treeCombo.treeComboValue ++;
			}else if(comboSwitch==6 && !this.GetComponent<Animation>().IsPlaying("p1Atk02")){
				comboSwitch=0;
			}

			
			
		}
	}

	public void Attack(){
		if(atkButtonTime==0){
			atkButtonTime=1;
			if(this.GetComponent<Animation>().IsPlaying("p1Idle")){
				comboSwitch=1;
			}
			if(this.GetComponent<Animation>().IsPlaying("p1Atk00")){
				comboSwitch=3;
			}
			if(this.GetComponent<Animation>().IsPlaying("p1Atk01")){
				comboSwitch=5;
			}
			if(this.GetComponent<Animation>().IsPlaying("p1Atk02")){
				comboSwitch=7;
			}
		}
		
	}


}
