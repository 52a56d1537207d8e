namespace Casino
{
    public abstract class CasinoBaseAnimation : BaseAnimation
    {
    }
}
