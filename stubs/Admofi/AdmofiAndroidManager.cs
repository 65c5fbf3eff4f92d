// Stands in for the Admofi Android ads plugin's callback manager; the game only creates it.
public class AdmofiAndroidManager
{
}
