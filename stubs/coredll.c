/* Stand-in for the Windows CE sound device: CoreDll.DLL's PlaySound, which the
 * game calls through WCE_PlaySoundBytes (BoxALApplication.cs). This machine has
 * no such device, so the call is accepted and returns, and the game runs on. */
int PlaySound(const void *sound, void *hmod, int flags)
{
	return 1;
}
