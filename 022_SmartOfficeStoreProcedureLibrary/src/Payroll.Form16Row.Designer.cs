using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace SmartOfficeStoreProcedureLibrary {
    public partial class Payroll {
        public partial class Form16Row : System.Data.DataRow {
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80CCCQualifiedAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80CCCQualifiedAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80CCCQualifiedAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCCQualifiedAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80CCCDeductibleAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80CCCDeductibleAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80CCCDeductibleAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCCDeductibleAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80DGrossAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80DGrossAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DGrossAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DGrossAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80DQualifiedAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80DQualifiedAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DQualifiedAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DQualifiedAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80DDeductibleAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80DDeductibleAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DDeductibleAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DDeductibleAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80EGrossAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80EGrossAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80EGrossAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80EGrossAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80EQualifiedAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80EQualifiedAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80EQualifiedAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80EQualifiedAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80EDeductibleAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80EDeductibleAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80EDeductibleAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80EDeductibleAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80CCGGrossAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80CCGGrossAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80CCGGrossAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCGGrossAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80CCGQualifiedAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80CCGQualifiedAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80CCGQualifiedAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCGQualifiedAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80CCGDeductibleAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80CCGDeductibleAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80CCGDeductibleAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCGDeductibleAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RemainingChapter6SectionName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.RemainingChapter6SectionNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'RemainingChapter6SectionName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.RemainingChapter6SectionNameColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RemainingChapter6GrossAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.RemainingChapter6GrossAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'RemainingChapter6GrossAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.RemainingChapter6GrossAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RemainingChapter6QualifiedAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.RemainingChapter6QualifiedAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'RemainingChapter6QualifiedAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.RemainingChapter6QualifiedAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RemainingChapter6DeductibleAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.RemainingChapter6DeductibleAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'RemainingChapter6DeductibleAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.RemainingChapter6DeductibleAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80GName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80GNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GNameColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80GGrossAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80GGrossAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GGrossAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GGrossAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80GQualifyingAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80GQualifyingAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GQualifyingAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GQualifyingAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80GDeductibleAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80GDeductibleAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GDeductibleAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GDeductibleAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80GGCName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80GGCNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GGCName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GGCNameColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80GGCGrossAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80GGCGrossAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GGCGrossAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GGCGrossAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80GGCQualifyingAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80GGCQualifyingAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GGCQualifyingAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GGCQualifyingAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80GGCDeductibleAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80GGCDeductibleAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GGCDeductibleAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GGCDeductibleAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80UName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80UNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80UName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80UNameColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80UGrossAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80UGrossAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80UGrossAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80UGrossAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80UQualifyingAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80UQualifyingAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80UQualifyingAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80UQualifyingAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80UDeductibleAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80UDeductibleAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80UDeductibleAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80UDeductibleAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80GGrossAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80GGrossAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GGrossAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GGrossAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80GQualifiedAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80GQualifiedAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GQualifiedAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GQualifiedAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80GDeductibleAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80GDeductibleAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GDeductibleAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GDeductibleAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80GGCGrossAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80GGCGrossAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GGCGrossAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GGCGrossAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80GGCQualifiedAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80GGCQualifiedAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GGCQualifiedAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GGCQualifiedAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80GGCDeductibleAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80GGCDeductibleAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80GGCDeductibleAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80GGCDeductibleAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80UGrossAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80UGrossAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80UGrossAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80UGrossAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80UQualifiedAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80UQualifiedAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80UQualifiedAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80UQualifiedAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80UDeductibleAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80UDeductibleAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80UDeductibleAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80UDeductibleAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80DDBQualifiedAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80DDBQualifiedAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DDBQualifiedAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DDBQualifiedAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80DDBGrossAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80DDBGrossAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DDBGrossAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DDBGrossAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80DDBDeductibleAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80DDBDeductibleAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DDBDeductibleAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DDBDeductibleAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80DDBName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80DDBNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DDBName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DDBNameColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80DDBGrossAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80DDBGrossAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DDBGrossAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DDBGrossAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80DDBQualifyingAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80DDBQualifyingAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DDBQualifyingAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DDBQualifyingAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80DDBDeductibleAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80DDBDeductibleAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DDBDeductibleAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DDBDeductibleAmountColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal TotalIncomePreviousEmployment {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.TotalIncomePreviousEmploymentColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'TotalIncomePreviousEmployment\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.TotalIncomePreviousEmploymentColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80DDGrossAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80DDGrossAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DDGrossAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DDGrossAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80DDQualifiedAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80DDQualifiedAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DDQualifiedAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DDQualifiedAmountNumericColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80DDDeductibleAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80DDDeductibleAmountNumericColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Section80DDDeductibleAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DDDeductibleAmountNumericColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
