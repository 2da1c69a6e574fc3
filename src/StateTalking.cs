using UnityEngine;

public class StateTalking : BasicState
{
    public StateTalking(Zombie target, int id)
        : base(target, id)
    {
		Talking();
    }
	
    public override int Update()
    {
        // Ends when the audio source falls silent and swaps the play and stop buttons back.
        if (!MusicController.Instance.Source.isPlaying)
        {
			Zombie.Instance.PlayButton.SetActiveRecursively(true);
			Zombie.Instance.StopButton.SetActiveRecursively(false);
            return 0;
        }
        return id;
    }
    private void Talking()
    {
		// Says the last sound again, with the stop button in place of the play button.
		Zombie.Instance.PlayButton.SetActiveRecursively(false);
		Zombie.Instance.StopButton.SetActiveRecursively(true);
		MusicController.Instance.Source.Play();
    }
}
