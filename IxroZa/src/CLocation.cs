namespace IxroZa
{
    // Coordonnées d'un emplacement : allée, rack, niveau, position
    public class CLocation
    {
        public int Alley, Rack, Level, Position;

        public CLocation()
        {
        }

        public CLocation(int alley, int rack, int level, int position = 0)
        {
            Alley = alley; Rack = rack; Level = level; Position = position;
        }
    }
}
