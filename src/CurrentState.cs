namespace RGD
{
	/// <summary>
	/// Draw method of one GAME_STATE screen, called once per IMGUI pass.
	/// </summary>
	public delegate void CurrentState();
}
