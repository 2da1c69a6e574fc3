using UnityEngine;

namespace RootMotion {
	// Logs a warning only once and never again.
	public static class Warning  {

		/// Callback fn for log
		public delegate void Logger (string message);

		/// <summary>
		/// Shared by both overloads and every caller, so after the first warning anywhere all later
		/// ones are dropped.
		/// </summary>
		public static bool logged; // has it been logged already?

		// Logs the warning through the given logger callback.
		public static void Log(string message, Logger logger, bool logInEditMode = false) {
			if (!logInEditMode && !Application.isPlaying) return;

			if (logged) return;

			if (logger != null)	logger(message);
				
			// Set even when logger is null, which also suppresses later warnings.
			logged = true;
		}

		// Overload of Log. context is a reference to the Object the warning refers to.
		public static void Log(string message, Transform context, bool logInEditMode = false) {
			if (!logInEditMode && !Application.isPlaying) return;

			if (logged) return;

			Debug.LogWarning(message, context);
			logged = true;
		}
	}
}
