namespace PPTcomcs.PPTcomserver
{
}
