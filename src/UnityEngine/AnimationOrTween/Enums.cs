namespace AnimationOrTween
{
	/// <summary>
	/// Trigger condition used for animations.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Members are stored by position, so saved components keep their trigger only while this
		/// order holds. Add new triggers after OnSelectFalse.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// What to do with the tween's enabled state when it's done playing.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Disable the tween only if it finishes playing in the forward direction.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not disable the tween (default).
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable the tween only if it finishes playing in the reverse direction.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// Possible states of enable on tweens.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing to the state of the tween.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Enable the tween component, and disable the target game object.
		/// </summary>

		EnableThenPlay = 1,
	}

	/// <summary>
	/// Direction enum is more readable when in a function call.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse -1 and Forward 1 match DisableAfterReverse and DisableAfterForward. Toggle 0
		/// matches DoNotDisable.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
