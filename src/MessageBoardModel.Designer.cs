[assembly: global::System.Data.Objects.DataClasses.EdmSchemaAttribute()]
#region EDM Relationship Metadata

[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("MessageBoardModel", "FK_Votes_Messages", "Messages", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(MessageBoard.DAL.Message), "Votes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(MessageBoard.DAL.Vote), true)]

#endregion

namespace MessageBoard.DAL
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class MessageBoardEntities : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new MessageBoardEntities object using the connection string found in the 'MessageBoardEntities' section of the application configuration file.
        /// </summary>
        public MessageBoardEntities() : base("name=MessageBoardEntities", "MessageBoardEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new MessageBoardEntities object.
        /// </summary>
        public MessageBoardEntities(string connectionString) : base(connectionString, "MessageBoardEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new MessageBoardEntities object.
        /// </summary>
        public MessageBoardEntities(EntityConnection connection) : base(connection, "MessageBoardEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        #endregion
    
        #region ObjectSet Properties
        partial void OnContextCreated();
        partial void OnMessagesChanged();
        partial void OnVotesChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Message> Messages
        {
            get
            {
                if ((this._Messages == null))
                {
                    this._Messages = base.CreateObjectSet<Message>("Messages");
                }
                return this._Messages;
            }
        }
        private ObjectSet<Message> _Messages;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Vote> Votes
        {
            get
            {
                if ((this._Votes == null))
                {
                    this._Votes = base.CreateObjectSet<Vote>("Votes");
                }
                return this._Votes;
            }
        }
        private ObjectSet<Vote> _Votes;
        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Messages EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMessages(Message message)
        {
            base.AddObject("Messages", message);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Votes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToVotes(Vote vote)
        {
            base.AddObject("Votes", vote);
        }

        #endregion
    }
    

    #endregion
    
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MessageBoardModel", Name="Message")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Message : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Message object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="author">Initial value of the Author property.</param>
        /// <param name="text">Initial value of the Text property.</param>
        /// <param name="postTime">Initial value of the PostTime property.</param>
        /// <param name="votesCount">Initial value of the VotesCount property.</param>
        public static Message CreateMessage(global::System.Int32 id, global::System.String author, global::System.String text, global::System.DateTime postTime, global::System.Int32 votesCount)
        {
            Message message = new Message();
            message.Id = id;
            message.Author = author;
            message.Text = text;
            message.PostTime = postTime;
            message.VotesCount = votesCount;
            return message;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.OnIdChanging(value);
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Author
        {
            get
            {
                return this._Author;
            }
            set
            {
                this.OnAuthorChanging(value);
                this.ReportPropertyChanging("Author");
                this._Author = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Author");
                this.OnAuthorChanged();
            }
        }
        private global::System.String _Author;
        partial void OnAuthorChanging(global::System.String value);
        partial void OnAuthorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Text
        {
            get
            {
                return this._Text;
            }
            set
            {
                this.OnTextChanging(value);
                this.ReportPropertyChanging("Text");
                this._Text = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Text");
                this.OnTextChanged();
            }
        }
        private global::System.String _Text;
        partial void OnTextChanging(global::System.String value);
        partial void OnTextChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime PostTime
        {
            get
            {
                return this._PostTime;
            }
            set
            {
                this.OnPostTimeChanging(value);
                this.ReportPropertyChanging("PostTime");
                this._PostTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PostTime");
                this.OnPostTimeChanged();
            }
        }
        private global::System.DateTime _PostTime;
        partial void OnPostTimeChanging(global::System.DateTime value);
        partial void OnPostTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 VotesCount
        {
            get
            {
                return this._VotesCount;
            }
            set
            {
                this.OnVotesCountChanging(value);
                this.ReportPropertyChanging("VotesCount");
                this._VotesCount = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("VotesCount");
                this.OnVotesCountChanged();
            }
        }
        private global::System.Int32 _VotesCount;
        partial void OnVotesCountChanging(global::System.Int32 value);
        partial void OnVotesCountChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MessageBoardModel", "FK_Votes_Messages", "Votes")]
        public EntityCollection<Vote> Votes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Vote>("MessageBoardModel.FK_Votes_Messages", "Votes");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Vote>("MessageBoardModel.FK_Votes_Messages", "Votes", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MessageBoardModel", Name="Vote")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Vote : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Vote object.
        /// </summary>
        /// <param name="messageId">Initial value of the MessageId property.</param>
        /// <param name="voterIP">Initial value of the VoterIP property.</param>
        /// <param name="voteTime">Initial value of the VoteTime property.</param>
        /// <param name="positive">Initial value of the Positive property.</param>
        public static Vote CreateVote(global::System.Int32 messageId, global::System.String voterIP, global::System.DateTime voteTime, global::System.Boolean positive)
        {
            Vote vote = new Vote();
            vote.MessageId = messageId;
            vote.VoterIP = voterIP;
            vote.VoteTime = voteTime;
            vote.Positive = positive;
            return vote;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 MessageId
        {
            get
            {
                return this._MessageId;
            }
            set
            {
                if (this._MessageId != value)
                {
                    this.OnMessageIdChanging(value);
                    this.ReportPropertyChanging("MessageId");
                    this._MessageId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("MessageId");
                    this.OnMessageIdChanged();
                }
            }
        }
        private global::System.Int32 _MessageId;
        partial void OnMessageIdChanging(global::System.Int32 value);
        partial void OnMessageIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String VoterIP
        {
            get
            {
                return this._VoterIP;
            }
            set
            {
                if (this._VoterIP != value)
                {
                    this.OnVoterIPChanging(value);
                    this.ReportPropertyChanging("VoterIP");
                    this._VoterIP = StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("VoterIP");
                    this.OnVoterIPChanged();
                }
            }
        }
        private global::System.String _VoterIP;
        partial void OnVoterIPChanging(global::System.String value);
        partial void OnVoterIPChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime VoteTime
        {
            get
            {
                return this._VoteTime;
            }
            set
            {
                this.OnVoteTimeChanging(value);
                this.ReportPropertyChanging("VoteTime");
                this._VoteTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("VoteTime");
                this.OnVoteTimeChanged();
            }
        }
        private global::System.DateTime _VoteTime;
        partial void OnVoteTimeChanging(global::System.DateTime value);
        partial void OnVoteTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean Positive
        {
            get
            {
                return this._Positive;
            }
            set
            {
                this.OnPositiveChanging(value);
                this.ReportPropertyChanging("Positive");
                this._Positive = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Positive");
                this.OnPositiveChanged();
            }
        }
        private global::System.Boolean _Positive;
        partial void OnPositiveChanging(global::System.Boolean value);
        partial void OnPositiveChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MessageBoardModel", "FK_Votes_Messages", "Messages")]
        public Message Message
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Message>("MessageBoardModel.FK_Votes_Messages", "Messages").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Message>("MessageBoardModel.FK_Votes_Messages", "Messages").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Message> MessageReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Message>("MessageBoardModel.FK_Votes_Messages", "Messages");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Message>("MessageBoardModel.FK_Votes_Messages", "Messages", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
