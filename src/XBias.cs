namespace XBias
{
}
