namespace XcTool
{
}
