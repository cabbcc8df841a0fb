/*
 * Builds a WPF FlowDocument from a sequence of concordance nodes. Convert starts a fresh document,
 * then sends each node by its NodeType to the matching VisitNode overload. Text-bearing nodes
 * append a Run to CurrentBlock, while paragraph and newline nodes add a new Paragraph that
 * receives later runs. Word and transformation runs also carry their Start and End through Speech,
 * and word runs carry their confidence.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Document
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Documents;

	using Views;

	using DrabeTia.Client.Modules.SpeechRecognition.Xml;

	internal class ConcordanceToDocumentConverter
	{
		internal FlowDocument Document { get; private set; }
		internal Paragraph CurrentBlock { get; private set; }

		public ConcordanceToDocumentConverter()
		{
			this.Initialize();
		}

		private void Initialize()
		{
			this.Document = new FlowDocument();
			
			this.CurrentBlock = new Paragraph();
			this.Document.Blocks.Add(this.CurrentBlock);
		}

		public FlowDocument Convert(IEnumerable<ConcordanceNode> nodes)
		{
			// Each call replaces Document and CurrentBlock, so runs are never appended to a
			// document returned by an earlier call.
			this.Initialize();

			foreach (var node in nodes)
			{
				switch (node.NodeType)
				{
					case ConcordanceNodeType.Spaces:
						this.VisitNode((SpaceNode)node);
						break;
					case ConcordanceNodeType.Paragraph:
						this.VisitNode((ParagraphNode)node);
						break;
					case ConcordanceNodeType.Tabs:
						this.VisitNode((TabNode)node);
						break;
					case ConcordanceNodeType.Newlines:
						this.VisitNode((NewlineNode)node);
						break;
					case ConcordanceNodeType.Word:
						this.VisitNode((WordNode)node);
						break;
					case ConcordanceNodeType.NoSpeech:
						this.VisitNode((NoSpeechNode)node);
						break;
					case ConcordanceNodeType.AutoPunctuation:
						this.VisitNode((AutoPunctuationNode)node);
						break;
					case ConcordanceNodeType.Transformation:
						this.VisitNode((TransformationNode)node);
						break;
                    // Unrecognised node types throw, while None nodes are skipped; case order
                    // inside a switch does not affect matching.
                    default:
						throw new ArgumentOutOfRangeException();
                    case ConcordanceNodeType.None:
                        break;
                }
			}

			return this.Document;
		}

		public Run VisitNode(TransformationNode node)
		{
			var run = this.InsertInlineText(node.Value);
			Speech.SetStart(run, node.Start);
			Speech.SetEnd(run, node.End);
			return run;
		}

		internal Run VisitNode(WordNode word)
		{
			var run = this.InsertInlineText(word.Value);
			Speech.SetStart(run, word.Start);
			Speech.SetEnd(run, word.End);
			Speech.SetConfidence(run, word.Confidence);
			return run;
		}

		public Paragraph VisitNode(ParagraphNode node)
		{
			// A paragraph node adds an empty paragraph before the new one, leaving a blank line,
			// whereas a newline adds only one. For example, "a", Paragraph, "b" yields the blocks
			// [a], [], [b].
			this.Document.Blocks.Add(new Paragraph());
			var paragraph = new Paragraph();
			this.Document.Blocks.Add(paragraph);
			this.CurrentBlock = paragraph;
			return paragraph;
		}

		internal Paragraph VisitNode(NewlineNode node)
		{
			var paragraph = new Paragraph();
			this.Document.Blocks.Add(paragraph);
			this.CurrentBlock = paragraph;
			return paragraph;
		}

		internal Run VisitNode(TabNode node)
		{
			return this.InsertInlineText(node.Value);
		}

		internal Run VisitNode(SpaceNode node)
		{
			return this.InsertInlineText(node.Value);
		}

		internal Run VisitNode(NoSpeechNode node)
		{
			return this.InsertInlineText(node.Value);
		}

		internal Run VisitNode(AutoPunctuationNode node)
		{
			return this.InsertInlineText(node.Value);
		}

		/// <summary>
		/// CurrentBlock is never null here, because Initialize always creates a first paragraph
		/// before any node is visited.
		/// </summary>
		private Run InsertInlineText(string value)
		{
			var run = new Run(value);
			this.CurrentBlock.Inlines.Add(run);
			return run;
		}
	}
}
