namespace IxroZa
{
    public class CMapping
    {
    }
}
