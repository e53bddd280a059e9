namespace QuickGolf
{
    /// <summary>
    /// The states that Ball.ChangeState asks BallStateFactory for.
    /// </summary>
    public enum BallStates
    {
        Dead,
        Punched,
        Start,
        None
    }
}
