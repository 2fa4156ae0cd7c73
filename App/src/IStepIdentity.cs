namespace App
{
    public interface IStepIdentity
    {
        uint RunCost { get; set; }
    }
}
