/*
 * Declares the enums of the Models namespace, each a small set of named integer values. Most count
 * up by one from zero, so their default value is First. Sequence and Strategy set explicit values
 * that leave gaps. Navigation, Yield, Zone, Usage and Context start at 1, so their default of 0
 * has no name.
 */
namespace Models {
    public enum Anchor {
        First,
        FirstAlias,
    }
}
namespace Models {
    public enum Bucket {
        First,
        FirstAlias,
        Second,
    }
}
namespace Models {
    public enum Layout {
        First,
        FirstAlias,
    }
}
namespace Models {
    public enum Navigation {
        /// <summary>
        /// Starting at 1 makes FirstAlias 2 and Second 3, so default(Navigation), which is 0,
        /// matches no member.
        /// </summary>
        First = 1,
        FirstAlias,
        Second,
    }
}
namespace Models {
    public enum Number {
        First,
        FirstAlias,
    }
}
namespace Models {
    public enum Quota {
        First,
        FirstAlias,
    }
}
namespace Models {
    public enum Rating {
        First,
        FirstAlias,
        Second,
    }
}
namespace Models {
    /// <summary>
    /// First stays 0 and FirstAlias restarts the count at 100, so Second is 101 and SeventhAlias
    /// ends this run at 112.
    /// </summary>
    public enum Sequence {
        First,
        FirstAlias = 100,
        Second,
        SecondAlias,
        Third,
        ThirdAlias,
        Fourth,
        FourthAlias,
        Fifth,
        FifthAlias,
        Sixth,
        SixthAlias,
        Seventh,
        SeventhAlias,
        /// <summary>
        /// Eighth is pinned at 501, so EighthAlias is 502, Ninth 503, NinthAlias 504 and Tenth 505,
        /// while 113 through 500 are unnamed.
        /// </summary>
        Eighth = 501,
        EighthAlias,
        Ninth,
        NinthAlias,
        Tenth,
    }
}
namespace Models {
    public enum Unit {
        First,
        FirstAlias,
        Second,
        SecondAlias,
        Third,
        ThirdAlias,
        Fourth,
    }
}
namespace Models {
    public enum Version {
        First,
        FirstAlias,
        Second,
        SecondAlias,
        Third,
        ThirdAlias,
    }
}
namespace Models {
    public enum Yield {
        First = 1,
        FirstAlias,
        Second,
    }
}
namespace Models {
    public enum Zone {
        First = 1,
        FirstAlias,
        Second,
        SecondAlias,
    }
}
namespace Models {
    public enum Access {
        First,
        FirstAlias,
        Second,
    }
}
namespace Models {
    public enum Delay {
        First,
        FirstAlias,
    }
}
namespace Models {
    public enum Height {
        First,
        FirstAlias,
        Second,
    }
}
namespace Models {
    public enum Join {
        First,
        FirstAlias,
        Second,
    }
}
namespace Models {
    /// <summary>
    /// Models.Kind has four members, valued 0 to 3, and is a separate type from the three-member
    /// Codes.Kind despite the shared name.
    /// </summary>
    public enum Kind {
        First,
        FirstAlias,
        Second,
        SecondAlias,
    }
}
namespace Models {
    public enum Margin {
        First,
        FirstAlias,
        Second,
        SecondAlias,
    }
}
namespace Models {
    public enum Option {
        First,
        FirstAlias,
    }
}
namespace Models {
    public enum Pattern {
        First,
        FirstAlias,
        Second,
    }
}
namespace Models {
    public enum Quality {
        First,
        FirstAlias,
        Second,
    }
}
namespace Models {
    public enum Strategy {
        First,
        FirstAlias,
        Second,
        SecondAlias,
        /// <summary>
        /// Third is set to 5, so 4 is skipped and the count goes on with ThirdAlias 6, Fourth 7 and
        /// FourthAlias 8.
        /// </summary>
        Third = 5,
        ThirdAlias,
        Fourth,
        FourthAlias,
    }
}
namespace Models {
    public enum Usage {
        /// <summary>
        /// Values run from 1 for First to 7 for Fourth, so 0 has no name here.
        /// </summary>
        First = 1,
        FirstAlias,
        Second,
        SecondAlias,
        Third,
        ThirdAlias,
        Fourth,
    }
}
namespace Models {
    public enum Context {
        First = 1,
        FirstAlias,
        Second,
    }
}
