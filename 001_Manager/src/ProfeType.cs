public enum ProfeType
{

}
