/*
 * Zombie behaviours pair an animator bool with MusicController sound: each constructor raises the
 * bool and starts or stops audio. Update is polled per frame and returns the state's id to keep
 * running, or 0 after clearing the bool. States end on a left click, when the joke clip stops, or
 * when target.time reaches target.currentBaseState's length; target.time is zeroed at start and
 * advanced by Time.deltaTime.
 */
using UnityEngine;

public class StateBreakdance:BasicState {
	public StateBreakdance(Zombie target,int id):base(target,id){
		MusicController.Instance.StopPlaying();
		target.animator.SetBool("breakdance",true);
		MusicController.Instance.PlayEffectByNameLooped("breakdance");
	}
	public override int Update(){
		if (Input.GetMouseButtonDown(0)) {
			// The exit path stops the Source directly, so the looped breakdance effect ends
			// together with the animation.
			MusicController.Instance.Source.Stop();
			target.animator.SetBool("breakdance",false);
			return 0;
		}
		return id;
	}
}
public class StateDance:BasicState {
	public StateDance(Zombie target,int id):base(target,id){
		MusicController.Instance.StopPlaying();
		target.animator.SetBool("dance",true);
	}
	public override int Update(){
		if (Input.GetMouseButtonDown(0)) {
			target.animator.SetBool("dance",false);
			MusicController.Instance.Source.Stop();

			return 0;
		}
		return id;
	}
}
public class StateGun:BasicState {
	
    bool flag=false;
	bool flag1=false;
	bool flag2=false;
	bool flag3=false;
	
	bool _flag=false;
	bool _flag1=false;
	bool _flag2=false;
	
	public StateGun(Zombie target,int id):base(target,id){
		MusicController.Instance.StopPlaying();
		target.animator.SetBool("gun",true);
		target.time=0;
	}

}
public class StateHiphop:BasicState {
	public StateHiphop(Zombie target,int id):base(target,id){
	
		MusicController.Instance.StopPlaying();
     MusicController.Instance.PlayEffectByNameLooped("hiphop");
		target.animator.SetBool("hiphop",true);		
	}
	public override int Update(){
		if (Input.GetMouseButtonDown(0)) {
			MusicController.Instance.StopPlaying();
			target.animator.SetBool("hiphop",false);
			return 0;
		}
		return id;
	}
}
public class StateJoke:BasicState {
    private enum EPhases
    {
        PHASE_IN,
        PHASE_LOOP,
        PHASE_OUT,
    }
	
	private EPhases Phase;
	
	public StateJoke(Zombie target,int id):base(target,id){
	    target.animator.SetBool("talk",true);	
		// Random.Range with two ints excludes the upper bound, so the clip is one of Jokes/0 to
		// Jokes/24; a roll of 7 loads Jokes/7 from a Resources folder.
		MusicController.Instance.Source.clip = (AudioClip)Resources.Load("Jokes/"+UnityEngine.Random.Range(0, 25));			
		
		MusicController.Instance.Source.Play();
        // With looping off, isPlaying turns false when the clip ends, which is what lets Update
        // close the state without a click.
        MusicController.Instance.Source.loop = false;
        MusicController.Instance.Source.pitch = 1;		
	}
	
	public override int Update(){
		if (!MusicController.Instance.Source.isPlaying||Input.GetMouseButtonDown(0)) {
			MusicController.Instance.StopPlaying();
			target.animator.SetBool("talk",false);
			return 0;
		}
		return id;
	}
	
}
public class StateKarate:BasicState {
	public StateKarate(Zombie target,int id):base(target,id){

	
		
		MusicController.Instance.StopPlaying();
		target.animator.SetBool("karate",true);
		target.time=0;
	}
	public override int Update(){
		target.time+=Time.deltaTime;
		// One timer run spans the length in target.currentBaseState; with a length of 2.5 and
		// frames of about 0.0167 seconds, the state returns 0 after roughly 150 frames.
		if (target.time>=target.currentBaseState.length) {
			MusicController.Instance.StopPlaying();
			target.animator.SetBool("karate",false);
			return 0;
		};
		return id;
	}
}
public class StateLook:BasicState {
	
    bool flag=false;
	public StateLook(Zombie target,int id):base(target,id){
		MusicController.Instance.StopPlaying();
		MusicController.Instance.PlayEffectByName("Whisper");
		target.time=0;
	}
	public override int Update(){
		// The shared timer runs twice: 1 second after the whisper before look is raised, then,
		// reset to 0, the state length, so a 3-second length ends about 4 seconds in. If that
		// length is under 1 second, the second check fires before look is set.
		target.time+=Time.deltaTime;
		if (target.time>=1&&!flag) {
			target.animator.SetBool("look",true);
			flag=true;
			target.time=0;
		};
		if (target.time>=target.currentBaseState.length) {
			target.animator.SetBool("look",false);
			MusicController.Instance.StopPlaying();
			return 0;
			};
		return id;
	}
}
public class StateMushroom:BasicState {
	
    bool flag=false;
	bool flag1=false;
	bool flag2=false;
	public StateMushroom(Zombie target,int id):base(target,id){
		MusicController.Instance.PlayEffectByName("Hitler-artist");
		target.animator.SetBool("artist",true);
		target.time=0;
		target.animator.SetBool("IdleActive",false);
	}
	public override int Update(){
		target.time+=Time.deltaTime;
		if (target.time>=target.currentBaseState.length) {
			target.animator.SetBool("artist",false);
			return 0;
		};
		return id;
	}
}
public class StateSmoke:BasicState {
	
    bool flag=false;
	bool flag1=false;
	bool flag2=false;
	public StateSmoke(Zombie target,int id):base(target,id){
		MusicController.Instance.StopPlaying();
		target.animator.SetBool("rasta",true);
		target.time=0;
		MusicController.Instance.PlayEffectByName("stalin_rasta");
		target.animator.SetBool("IdleActive",false);
	}

}
