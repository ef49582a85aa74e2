/*
 * Declares four members: three take an Action<CardDesignProject, Exception> callback, two of which
 * also return a CardDesignProject, and one maps a string to a BitmapImage.
 */
using System;
using System.ServiceModel;
using System.Windows.Media.Imaging;

namespace CardDesigner
{
	public interface ICardDesignerProjectDataService
	{
		void ImportProject(string converter, Action<CardDesignProject, Exception> badgeCreatorDesignFilename);
		CardDesignProject GetProjectFrontPreviewImage(Action<CardDesignProject, Exception> projectName);
		CardDesignProject GetProjectBackPreviewImage(Action<CardDesignProject, Exception> projectName);
		BitmapImage GetProjectInfoList(string projectName);
	}
}
