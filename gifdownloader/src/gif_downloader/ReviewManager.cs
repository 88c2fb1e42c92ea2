/*
 * Downloads an XML review list from a URL and copies each Review element into a Review object with
 * a Score of ratings. The gametype argument chooses the section: "TDM" reads Team-Match, "OBJ"
 * reads Objective-Based, and "Any" reads both, Team-Match first. Every child element is looked up
 * by name, and one that is missing leaves that field at its "" default. Any exception during the
 * download, the parse or the copying is swallowed, and the reviews gathered up to that point are
 * returned.
 */
using System.Collections;
using System.Xml;
using System.Net;
using System.IO;

namespace gif_downloader
{
	/// <summary>
	/// Every member used is static; the constructor exists but builds nothing.
	/// </summary>
	class ReviewManager
	{

		/// <summary>
		/// gametype is compared exactly and case-sensitively; any value other than "TDM", "OBJ" or
		/// "Any" still downloads and parses the document but returns an empty list.
		/// </summary>
		public static ArrayList GetReviews(string xmlURL, string gametype)
		{
			// Created outside the try, so the catch path can return it, empty or partly filled.
			ArrayList reviews = new ArrayList();
			//download the xml file somewhere
			try
			{

				// A malformed URL or unsupported scheme throws here, and the method returns an
				// empty list.
				WebRequest oRequest = WebRequest.Create(xmlURL);
				// Blocks until the server answers; an HTTP error status or network failure throws
				// WebException, giving an empty list.
				WebResponse oResponse = oRequest.GetResponse();
				Stream oStream = oResponse.GetResponseStream();
				XmlTextReader reader = new XmlTextReader(oStream);
				// With no resolver, the reader does not fetch external resources such as a
				// referenced DTD.
				reader.XmlResolver = null;
				XmlDocument doc = new XmlDocument();
				// Cleared on the document as well, since Load can resolve through the document's
				// own resolver.
				doc.XmlResolver = null;
				// Load reads the whole stream, so closing the response after it does not affect
				// doc.
				try
				{
					// Malformed XML throws XmlException here; the finally still closes the
					// response before the outer catch returns an empty list.
					doc.Load(reader);
				}
				finally
				{
					oResponse.Close();
				}


				//select the ones we need

                if (gametype == "TDM")
                {
                    // Paths are relative to the document node, so the root element must be named
                    // Reviews; when nothing matches, SelectNodes returns an empty list and the
                    // loop does not run.
                    XmlNodeList reviewlist = doc.SelectNodes("Reviews/Gametypes/Team-Match/Review");
                
                    // Item(i) and reviewlist[i] return the same node, so both forms below read the
                    // same Review element.
                    for (int i = 0; i < reviewlist.Count; i++)
                    {
                        //get the needed information
                        Review review = new Review();
                        // The label comes from the branch taken, not from the XML.
                        review.Gametype = "TDM";
                        // SelectSingleNode takes the first child with this name only; InnerText
                        // joins the text of all its descendants, so nested markup is flattened.
                        XmlNode node = reviewlist.Item(i).SelectSingleNode("Title");
                        if (node != null)
                        {
                            review.Title = node.InnerText;
                        }

                        //get the reviewer name
                        node = reviewlist.Item(i).SelectSingleNode("Reviewer");
                        if (node != null)
                        {
                            review.Reviewer = node.InnerText;
                        }

                        //get the map name
                        node = reviewlist.Item(i).SelectSingleNode("MapName");
                        if (node != null)
                        {
                            review.MapName = node.InnerText;
                        }


                        //gel the gif file
                        node = reviewlist.Item(i).SelectSingleNode("File");
                        if (node != null)
                        {
                            review.File = node.InnerText;
                        }

                        node = reviewlist.Item(i).SelectSingleNode("Text");
                        if (node != null)
                        {
                            review.Text = node.InnerText;
                        }
                        node = reviewlist.Item(i).SelectSingleNode("Author");
                        if (node != null)
                        {
                            review.Author = node.InnerText;
                        }

                        //the ratings
                        //get the scoring
                        XmlNode score = reviewlist[i];
                        // A missing Scoring element reads as an empty one, so the ratings keep their "".
                        XmlNode scoring = score.SelectSingleNode("Scoring") ?? score.OwnerDocument.CreateElement("Scoring");
                        // Starts with every rating at "", so a rating element that is absent keeps
                        // "" instead of null.
                        Score s = new Score();
                        
                            // When Scoring was missing, this searches the detached element made by
                            // CreateElement, which has no children and was never added to doc, so
                            // every lookup returns null.
                            XmlNode texturing = scoring.SelectSingleNode("Texturing");
                            if (texturing != null)
                            {
                                s.Texturing = texturing.InnerText;
                            }
                            XmlNode lighting = scoring.SelectSingleNode("Lighting");
                            if (lighting != null)
                            {
                                s.Lighting = lighting.InnerText;
                            }
                            XmlNode architecture = scoring.SelectSingleNode("Architecture");
                            if (architecture != null)
                            {
                                s.Architecture = architecture.InnerText;
                            }
                            XmlNode performance = scoring.SelectSingleNode("Performance");
                            if (performance != null)
                            {
                                s.Performance = performance.InnerText;
                            }

                            XmlNode flow = scoring.SelectSingleNode("Flow");
                            if (flow != null)
                            {
                                s.Flow = flow.InnerText;
                            }
                            XmlNode fun = scoring.SelectSingleNode("Fun");
                            if (fun != null)
                            {
                                s.Fun = fun.InnerText;
                            }
                            XmlNode theme = scoring.SelectSingleNode("Theme");
                            if (theme != null)
                            {
                                s.Theme = theme.InnerText;
                            }
                            XmlNode creativity = scoring.SelectSingleNode("Creativity");
                            if (creativity != null)
                            {
                                s.Creativity = creativity.InnerText;
                            }
                            XmlNode scripting = scoring.SelectSingleNode("Scripting");
                            if (scripting != null)
                            {
                                s.Scripting = scripting.InnerText;
                            }
                            XmlNode overall = scoring.SelectSingleNode("Overall");
                            if (overall != null)
                            {
                                s.Overall = overall.InnerText;
                            }
                            
                        // Replaces the default Score the Review was built with.
                        review.Scoring = s;

                        // Reviews are appended in document order.
                        reviews.Add(review);

                    }
                }

                // The three ifs are separate, but gametype can equal only one string, so at most
                // one branch runs.
                if (gametype == "OBJ")
                {
                    // Same field copying as the TDM branch, reading the Objective-Based section
                    // instead.
                    XmlNodeList reviewlist = doc.SelectNodes("Reviews/Gametypes/Objective-Based/Review");

                    for (int i = 0; i < reviewlist.Count; i++)
                    {
                        //get the needed information
                        Review review = new Review();
                        // Labelled "OBJ" so callers can tell sections apart in a mixed list.
                        review.Gametype = "OBJ";
                        XmlNode node = reviewlist.Item(i).SelectSingleNode("Title");
                        if (node != null)
                        {
                            review.Title = node.InnerText;
                        }

                        //get the reviewer name
                        node = reviewlist.Item(i).SelectSingleNode("Reviewer");
                        if (node != null)
                        {
                            review.Reviewer = node.InnerText;
                        }

                        //get the map name
                        node = reviewlist.Item(i).SelectSingleNode("MapName");
                        if (node != null)
                        {
                            review.MapName = node.InnerText;
                        }


                        //gel the gif file
                        node = reviewlist.Item(i).SelectSingleNode("File");
                        if (node != null)
                        {
                            review.File = node.InnerText;
                        }

                        node = reviewlist.Item(i).SelectSingleNode("Text");
                        if (node != null)
                        {
                            review.Text = node.InnerText;
                        }
                        node = reviewlist.Item(i).SelectSingleNode("Author");
                        if (node != null)
                        {
                            review.Author = node.InnerText;
                        }

                        //the ratings
                        //get the scoring
                        XmlNode score = reviewlist[i];
                        // A missing Scoring element reads as an empty one, so the ratings keep their "".
                        XmlNode scoring = score.SelectSingleNode("Scoring") ?? score.OwnerDocument.CreateElement("Scoring");
                        // A fresh Score for each review, so ratings never carry over from the
                        // previous element.
                        Score s = new Score();

						XmlNode texturing = scoring.SelectSingleNode("Texturing");
						if (texturing != null)
						{
							s.Texturing = texturing.InnerText;
						}
						XmlNode lighting = scoring.SelectSingleNode("Lighting");
						if (lighting != null)
						{
							s.Lighting = lighting.InnerText;
						}
						XmlNode architecture = scoring.SelectSingleNode("Architecture");
						if (architecture != null)
						{
							s.Architecture = architecture.InnerText;
						}
						XmlNode performance = scoring.SelectSingleNode("Performance");
						if (performance != null)
						{
							s.Performance = performance.InnerText;
						}

						XmlNode flow = scoring.SelectSingleNode("Flow");
						if (flow != null)
						{
							s.Flow = flow.InnerText;
						}
						XmlNode fun = scoring.SelectSingleNode("Fun");
						if (fun != null)
						{
							s.Fun = fun.InnerText;
						}
						XmlNode theme = scoring.SelectSingleNode("Theme");
						if (theme != null)
						{
							s.Theme = theme.InnerText;
						}
						XmlNode creativity = scoring.SelectSingleNode("Creativity");
						if (creativity != null)
						{
							s.Creativity = creativity.InnerText;
						}
						XmlNode scripting = scoring.SelectSingleNode("Scripting");
						if (scripting != null)
						{
							s.Scripting = scripting.InnerText;
						}
						XmlNode overall = scoring.SelectSingleNode("Overall");
						if (overall != null)
						{
							s.Overall = overall.InnerText;
						}

                        review.Scoring = s;
                        reviews.Add(review);

                    }
                }

                // Example: with 2 Team-Match and 3 Objective-Based reviews, the list has 5
                // entries, indices 0 to 1 labelled "TDM" and 2 to 4 labelled "OBJ".
                if (gametype == "Any")
                {
                    // Reads the same path as the "TDM" branch, so these entries match what a "TDM"
                    // call would return.
                    XmlNodeList reviewlist = doc.SelectNodes("Reviews/Gametypes/Team-Match/Review");

                    for (int i = 0; i < reviewlist.Count; i++)
                    {
                        //get the needed information
                        Review review = new Review();
                        // Uses the same label as the "TDM" branch, so an entry from "Any" looks
                        // the same as one from "TDM".
                        review.Gametype = "TDM";
                        XmlNode node = reviewlist.Item(i).SelectSingleNode("Title");
                        if (node != null)
                        {
                            review.Title = node.InnerText;
                        }

                        //get the reviewer name
                        node = reviewlist.Item(i).SelectSingleNode("Reviewer");
                        if (node != null)
                        {
                            review.Reviewer = node.InnerText;
                        }

                        //get the map name
                        node = reviewlist.Item(i).SelectSingleNode("MapName");
                        if (node != null)
                        {
                            review.MapName = node.InnerText;
                        }


                        //gel the gif file
                        node = reviewlist.Item(i).SelectSingleNode("File");
                        if (node != null)
                        {
                            review.File = node.InnerText;
                        }

                        node = reviewlist.Item(i).SelectSingleNode("Text");
                        if (node != null)
                        {
                            review.Text = node.InnerText;
                        }
                        node = reviewlist.Item(i).SelectSingleNode("Author");
                        if (node != null)
                        {
                            review.Author = node.InnerText;
                        }

                        //the ratings
                        //get the scoring
                        XmlNode score = reviewlist[i];
                        // A missing Scoring element reads as an empty one, so the ratings keep their "".
                        XmlNode scoring = score.SelectSingleNode("Scoring") ?? score.OwnerDocument.CreateElement("Scoring");
                        Score s = new Score();

                            XmlNode texturing = scoring.SelectSingleNode("Texturing");
                            if (texturing != null)
                            {
                                s.Texturing = texturing.InnerText;
                            }
                            XmlNode lighting = scoring.SelectSingleNode("Lighting");
                            if (lighting != null)
                            {
                                s.Lighting = lighting.InnerText;
                            }
                            XmlNode architecture = scoring.SelectSingleNode("Architecture");
                            if (architecture != null)
                            {
                                s.Architecture = architecture.InnerText;
                            }
                            XmlNode performance = scoring.SelectSingleNode("Performance");
                            if (performance != null)
                            {
                                s.Performance = performance.InnerText;
                            }

                            XmlNode flow = scoring.SelectSingleNode("Flow");
                            if (flow != null)
                            {
                                s.Flow = flow.InnerText;
                            }
                            XmlNode fun = scoring.SelectSingleNode("Fun");
                            if (fun != null)
                            {
                                s.Fun = fun.InnerText;
                            }
                            XmlNode theme = scoring.SelectSingleNode("Theme");
                            if (theme != null)
                            {
                                s.Theme = theme.InnerText;
                            }
                            XmlNode creativity = scoring.SelectSingleNode("Creativity");
                            if (creativity != null)
                            {
                                s.Creativity = creativity.InnerText;
                            }
                            XmlNode scripting = scoring.SelectSingleNode("Scripting");
                            if (scripting != null)
                            {
                                s.Scripting = scripting.InnerText;
                            }
                            XmlNode overall = scoring.SelectSingleNode("Overall");
                            if (overall != null)
                            {
                                s.Overall = overall.InnerText;
                            }

                        review.Scoring = s;
                        reviews.Add(review);
                    }

                    // The variable is reused; the Team-Match loop has finished, so its nodes are
                    // no longer needed.
                    reviewlist = doc.SelectNodes("Reviews/Gametypes/Objective-Based/Review");

                    for (int i = 0; i < reviewlist.Count; i++)
                    {
                        //get the needed information
                        Review review = new Review();
                        // Entries appended from here on follow all Team-Match entries.
                        review.Gametype = "OBJ";
                        XmlNode node = reviewlist.Item(i).SelectSingleNode("Title");
                        if (node != null)
                        {
                            review.Title = node.InnerText;
                        }

                        //get the reviewer name
                        node = reviewlist.Item(i).SelectSingleNode("Reviewer");
                        if (node != null)
                        {
                            review.Reviewer = node.InnerText;
                        }

                        //get the map name
                        node = reviewlist.Item(i).SelectSingleNode("MapName");
                        if (node != null)
                        {
                            review.MapName = node.InnerText;
                        }


                        //gel the gif file
                        node = reviewlist.Item(i).SelectSingleNode("File");
                        if (node != null)
                        {
                            review.File = node.InnerText;
                        }

                        node = reviewlist.Item(i).SelectSingleNode("Text");
                        if (node != null)
                        {
                            review.Text = node.InnerText;
                        }
                        node = reviewlist.Item(i).SelectSingleNode("Author");
                        if (node != null)
                        {
                            review.Author = node.InnerText;
                        }

                        //the ratings
                        //get the scoring
                        XmlNode score = reviewlist[i];
                        // A missing Scoring element reads as an empty one, so the ratings keep their "".
                        XmlNode scoring = score.SelectSingleNode("Scoring") ?? score.OwnerDocument.CreateElement("Scoring");
                        Score s = new Score();

                        XmlNode texturing = scoring.SelectSingleNode("Texturing");
                        if (texturing != null)
                        {
                            s.Texturing = texturing.InnerText;
                        }
                        XmlNode lighting = scoring.SelectSingleNode("Lighting");
                        if (lighting != null)
                        {
                            s.Lighting = lighting.InnerText;
                        }
                        XmlNode architecture = scoring.SelectSingleNode("Architecture");
                        if (architecture != null)
                        {
                            s.Architecture = architecture.InnerText;
                        }
                        XmlNode performance = scoring.SelectSingleNode("Performance");
                        if (performance != null)
                        {
                            s.Performance = performance.InnerText;
                        }

                        XmlNode flow = scoring.SelectSingleNode("Flow");
                        if (flow != null)
                        {
                            s.Flow = flow.InnerText;
                        }
                        XmlNode fun = scoring.SelectSingleNode("Fun");
                        if (fun != null)
                        {
                            s.Fun = fun.InnerText;
                        }
                        XmlNode theme = scoring.SelectSingleNode("Theme");
                        if (theme != null)
                        {
                            s.Theme = theme.InnerText;
                        }
                        XmlNode creativity = scoring.SelectSingleNode("Creativity");
                        if (creativity != null)
                        {
                            s.Creativity = creativity.InnerText;
                        }
                        XmlNode scripting = scoring.SelectSingleNode("Scripting");
                        if (scripting != null)
                        {
                            s.Scripting = scripting.InnerText;
                        }
                        XmlNode overall = scoring.SelectSingleNode("Overall");
                        if (overall != null)
                        {
                            s.Overall = overall.InnerText;
                        }

                        // An exception at any point after earlier Adds leaves those reviews in the
                        // returned list.
                        review.Scoring = s;
                        reviews.Add(review);

                    }
                }

			}
			catch
			{
				//just return what we have
			}

			// Reached after success or after any swallowed exception.
			return reviews;
		}


		

		/// <summary>
		/// Does nothing.
		/// </summary>
		public ReviewManager()
		{
		}
	}




	/// <summary>
	/// The Review class contains all the information about a review that
	/// has been applied to the review list as well as the scoring
	/// </summary>
	public class Review
	{
		/// <summary>
		/// Review title of the map
		/// </summary>
		public string Title ="";
		/// <summary>
		/// The name of the reviewer
		/// </summary>
		public string Reviewer = "";
		/// <summary>
		/// The name of the map 
		/// </summary>
		public string MapName = "";
		/// <summary>
		/// The gif file name
		/// </summary>
		public string File = "";
		/// <summary>
		/// The review score
		/// </summary>
		public Score Scoring = new Score();
		/// <summary>
		/// The review text
		/// </summary>
		public string Text = "";
		/// <summary>
		/// The gametype this is reviewing
		/// </summary>
		public string Gametype = "";
		/// <summary>
		/// the author of the review
		/// </summary>
		public string Author = "";
	}

    /// <summary>
    /// Just a container for review scoring information.
    /// </summary>
	public class Score
	{
		/// <summary>
		/// Ratings are kept as the raw element text, not parsed as numbers, so a value such as
		/// "8/10" or "" is stored as is and callers must parse it.
		/// </summary>
		public string Texturing = "";
		public string Lighting = "";
		public string Architecture = "";
		public string Audio = "";
		public string Performance = "";
		public string Flow = "";
		public string Fun = "";
		public string Theme = "";
		public string Creativity = "";
		public string Scripting = "";
		public string Overall = "";
	}
}
