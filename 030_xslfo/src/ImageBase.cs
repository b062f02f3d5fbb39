/*
 * Base class for image streams; each instance gets a generated resource name from a static
 * counter, and SetContainerName can replace that name.
 */
using System;

/// <summary>
/// Base class of image streams, each given a unique resource name.
/// </summary>
abstract class ImageBase : PdfStream
{
	private static long CONTAINER_NAME_NUMBER = 100;

	private String resourceContent;
	private PdfName containerName;


	public ImageBase(int number):base(number) {
		// The counter is shared by all instances and starts at 100, so the first image takes 100
		// and leaves 101 for the next.
		String resource = "im" + Convert.ToString(CONTAINER_NAME_NUMBER++, PdfStreamWriter.NumberFormat);
		containerName = new PdfName(resource);
	}
	
	public String GetResourceContent()
	{
		return resourceContent;
	}

	public void SetResourceContent(String content)
	{
		resourceContent = content;
	}

	public void SetContainerName(PdfName name)
	{
		containerName = name;
	}

	public PdfName GetImageName()
	{
		return containerName;
	}

	protected abstract bool usesFonts();

}
