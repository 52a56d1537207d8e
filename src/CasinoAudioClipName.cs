/// <summary>
/// Names of the table sounds in MusicManager's clip list.
/// </summary>
public class CasinoAudioClipName
{
    public const string soundActorRotateRemind = "ActorRotateRemind";
    public const string soundActorRotateBegin = "ActorRotateBegin";
    public const string soundDealCard = "DealCard";
    public const string soundChipMoveToPot = "ChipMoveToPot";
    public const string soundMoveWinnerChip = "MoveWinnerChip";
    public const string soundReadyForNextGame = "ReadyForNextGame";
}
